/*
 * Drives a melee enemy that chases and attacks the object named Hero. FixedUpdate sets run_bool
 * and attack_bool from the distance to the hero, and Update turns those flags into animation and
 * movement. Damage arrives through ReceiveInjure, which only lowers enemy_1Hp. Update notices the
 * drop by comparing against now_enemy1HP, the value from the last frame, and plays a short injury
 * animation.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

	// Use this for initialization
	public int now_enemy1HP;
	public GameObject hero;
	public bool run_bool;
	public bool attack_bool;
	public bool hadInjurt_bool;
	public int enemy_1Hp=100;
	public float distance_1;
	void Start () {
		hero=GameObject.Find("Hero");
		GetComponent<Animation>()["attack"].speed=0.5f;
		now_enemy1HP=enemy_1Hp;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame once HP is below 1; the four-second Destroy delay leaves time for the
		// death animation.
		if(enemy_1Hp<1){
		enemy_1Hp=0;
		run_bool=false;
		attack_bool=false;
		hadInjurt_bool=false;
			animation.CrossFade("death");
			  Destroy(this.gameObject,4.0f); 
		}
		if(run_bool){
		animation.CrossFade("run");
			this.transform.LookAt(hero.transform);
			this.transform.Translate(Vector3.forward*Time.deltaTime*2);
			}
		
		if(attack_bool){
		ReceiverToAttack();
		this.transform.LookAt(hero.transform);
		}if(now_enemy1HP>enemy_1Hp)
		{
			StartCoroutine(RecriverHadInjurt());
		}
		now_enemy1HP=enemy_1Hp; 
	}
	void FixedUpdate()
	{
		if(enemy_1Hp>0){
			distance_1=Vector3.Distance(this.transform.position,hero.transform.position);
			if(distance_1<20.0f&&distance_1>1.5f){
		
			 run_bool=true;
			}else
				run_bool=false;
			
			// Under 1.5 units the enemy attacks unless the injury clip is playing; between 1.5 and
			// 20 it runs.
			if(!animation.IsPlaying("injurt")&distance_1<1.5f){
				attack_bool=true;
			}else
			attack_bool=false;
								}
	}
	void ReceiveInjure(int damage)
	{
		enemy_1Hp=enemy_1Hp-damage;
		print("intjurt"+damage);
	}
	void ReceiverToAttack()
	{
		animation.CrossFade("attack");
	}
	void ReceiveJinengInjure1()
	{
		print("Jineng1");
	}
	void ReceiveJinengInjure2()
	{
		print("Jineng2");
	}
	void ReceiverAttack()
	{
		if(Vector3.Distance(this.transform.position,hero.transform.position)<2.0f){
			hero.SendMessage("RecriverInjurt_enemy1",5);
		}
	}
	IEnumerator RecriverHadInjurt()
	{
		animation.CrossFade("injurt");
		 yield return new WaitForSeconds(0.5f);
			animation.Stop("injurt");
	}
}
