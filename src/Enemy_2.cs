/*
 * Drives a melee enemy: FixedUpdate sets run_bool and attack_bool from the distance to the object
 * named Hero, and Update turns them into animation, movement and attacks. Damage arrives through
 * ReceiveInjure or the two ReceiveJinengInjure methods, which only lower enemy_1Hp. Update spots
 * the drop against now_enemy1HP, last frame's value, then plays the injury sound, animation and
 * panel flash and refreshes the shared HP slider and label. Below 1 HP it removes its collider, is
 * destroyed after a second and drops one pickup cloned from scene objects found by name.
 */
using UnityEngine;
using System.Collections;

public class Enemy_2 : MonoBehaviour {
	
	// Use this for initialization
	public int now_enemy1HP;
	public GameObject hero;
	public GameObject gold,addHp,addMp;
	public int enemy_1Hp=100;
	public bool run_bool;
	public bool attack_bool;
	public bool hadInjurt_bool;
	public float distance_1;
	/// <summary>
	/// Cleared once a pickup spawns, so the death sound and drop happen on the first death frame
	/// only, although Update keeps running until the object is destroyed.
	/// </summary>
	public bool getgold=true;
	public UISlider enemyHp;
	public  UILabel enemyHp_text;
	public GameObject panel1,clone;
	public AudioClip enemy_attack,enemy_Injurt,enemy_dead;
	void Awake()
	{
		panel1=GameObject.Find("Panel1");
	}
	
	void Start () {
		hero=GameObject.Find("Hero");
		GetComponent<Animation>()["attack"].speed=0.5f;
		GetComponent<Animation>()["idle"].speed=0.5f;
		now_enemy1HP=enemy_1Hp;
		this.gold=GameObject.Find("gold");
		this.addHp=GameObject.Find("addHp");
		this.addMp=GameObject.Find("addMp");
		
		
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(enemy_1Hp<1){
			enemy_1Hp=0;
			run_bool=false;
			attack_bool=false;
			hadInjurt_bool=false;
			animation.CrossFade("death");
			Destroy(GetComponent("BoxCollider"),0);
			Destroy(this.gameObject,1.0f); 
			if(getgold){
				audio.PlayOneShot(enemy_dead);

			}
			if(getgold){
				int drop;
				// Integer Range excludes 4, giving 0 to 3: 0 spawns gold, 1 spawns addMp, and 2 or
				// 3 spawn addHp, so an HP pickup is twice as likely.
				drop=Random.Range(0,4);
				if(drop==0)
				{
					clone=Instantiate(gold)as GameObject;
					clone.transform.position=new Vector3(gameObject.transform.position.x,1.0f,gameObject.transform.position.z);
					getgold=false;
				}
				if(drop>1)
				{
					clone=Instantiate(addHp)as GameObject;
					clone.transform.position=new Vector3(gameObject.transform.position.x,1.0f,gameObject.transform.position.z);
					getgold=false;
				}
				if(drop==1)
				{
					clone=Instantiate(addMp)as GameObject;
					clone.transform.position=new Vector3(gameObject.transform.position.x,1.0f,gameObject.transform.position.z);
					getgold=false;
				}
			}
				 
			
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
			enemyHp=GameObject.Find("enemy_Hp").GetComponent<UISlider>();
			// Slider fill is HP over a fixed 100, e.g. 75 HP gives 0.75.
			enemyHp.sliderValue=enemy_1Hp/100.0f;
			enemyHp_text=GameObject.Find("enemyHp_text").GetComponent<UILabel>();
			enemyHp_text.text=enemy_1Hp.ToString();
		}
		now_enemy1HP=enemy_1Hp; 
	}
	void FixedUpdate()
	{
		if(enemy_1Hp>0){
			distance_1=Vector3.Distance(this.transform.position,hero.transform.position);
			if(distance_1<20.0f&&distance_1>1.5f){
				
				run_bool=true;
			}else{
				if(distance_1>20.0f)
				animation.Play("idle");
				run_bool=false;
			}
			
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
	void ReceiveJinengInjure1(int damage)
	{
		enemy_1Hp=enemy_1Hp-damage;
	}
	void ReceiveJinengInjure2(int damage)
	{
		enemy_1Hp=enemy_1Hp-damage;
		// Pushes the enemy 4 units against its own facing, which LookAt keeps turned toward the
		// hero.
		this.transform.Translate(-Vector3.forward*4.0f);
	}
	void ReceiverAttack()
	{
		if(Vector3.Distance(this.transform.position,hero.transform.position)<2.0f){
			hero.SendMessage("RecriverInjurt_enemy1",5);
			audio.PlayOneShot(enemy_attack);
		}
	}
	IEnumerator RecriverHadInjurt()
	{  
		
		audio.PlayOneShot(enemy_Injurt);
		animation.CrossFade("injurt");
		NGUITools.SetActive (panel1, true);
		yield return new WaitForSeconds(0.5f);
		animation.Stop("injurt");
		NGUITools.SetActive (panel1, false);
	}
}
