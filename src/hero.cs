/*
 * Controls the player character. The Press and Release methods set or clear input flags, and
 * Update reads them each frame to move the CharacterController, turn, pick animations and
 * particles, and refresh the HP, MP, gold and cooldown widgets. FixedUpdate clamps HP and MP to
 * 100 and handles death, attacks and skills reach Enemy and Baby objects through SendMessage, and
 * damage arrives through RecriverInjurt_enemy1.
 */
using UnityEngine;
using System.Collections;

public class hero : MonoBehaviour {
	public int goldnumber;
		

	public bool attack_bool=false;
	public bool forward_bool=false;
	public bool left_bool=false;
	public bool right_bool=false;
	public bool death_bool=false;
	public bool injurt_bool=false;
	public bool idle_bool=false;
	public bool idle2_bool=true;
	public bool particle1_bool=false;
	public bool particle2_bool=false;

	public ParticleSystem particle1;
	public ParticleSystem particle1_2;
	public ParticleSystem particle2_1;
	public ParticleSystem particle2_2;
	public UISlider Hp_ui;
	public UISlider Mp_ui;
	public UISlider CD_1;
	public UISlider CD_2;


		

	public int heroHp=100;
	public int heroMp=100;
	public int nowheroHp=100;
	public UILabel lessMp;
	public UILabel gold_number;
	public UILabel Hp_text;
	public UILabel Mp_text;
	public CharacterController con;
	public GameObject[] obj_enemys;
	public GameObject[] obj_babys;
	

	public GameObject panel;
	public GameObject panel1;
	public GameObject panel2;
	
	
	public int Jineng1Number;
	public int Jineng2Number;
	
	public float NowTime_1;
	public float NowTime_2;
	
	public Vector3 ve;

	public AudioClip Jineng1_musice;
	public AudioClip Jineng2_musice;
	public AudioClip Hero_run;
	public AudioClip Attack1;
	public AudioClip Attack2;
	public AudioClip AttackNo;
	public AudioClip heroInjurt;
	public AudioClip heroDead;

	
		
		
	void Start () {

		// Skill levels come from the PlayerPrefs the menu's upgrade coroutines write; only
		// Jineng2Number scales damage here.
		Jineng1Number=PlayerPrefs.GetInt("Jineng1Number");
		Jineng2Number=PlayerPrefs.GetInt("Jineng2Number");


		GetComponent<Animation>()["idle"].speed=0.5f;
		particle1.enableEmission=false;
		particle1_2.enableEmission=false;
		particle2_1.enableEmission=false;
		particle2_2.enableEmission=false;
		lessMp = GameObject.Find ("Less_Mp").GetComponent<UILabel> ();
		Hp_ui = GameObject.Find ("Hp").GetComponent<UISlider> ();
		Mp_ui = GameObject.Find ("Mp").GetComponent<UISlider> ();
        Hp_text = GameObject.Find("Hp_text").GetComponent<UILabel>();
        Mp_text = GameObject.Find("Mp_text").GetComponent<UILabel>();

		panel = GameObject.Find("Panel"); 
		panel1 = GameObject.Find("Panel1"); 
		panel2 = GameObject.Find("Panel2"); 
		NGUITools.SetActive(panel1,false);
		NGUITools.SetActive(panel2,false);


		gold_number=GameObject.Find ("gold_number").GetComponent<UILabel> ();
		goldnumber=PlayerPrefs.GetInt("GoldNumber");

		// Stamping the start time puts both skills on cooldown for their first 6 and 4 seconds.
		NowTime_1=Time.time;
		NowTime_2=Time.time;
		CD_1=GameObject.Find("CD_1").GetComponent<UISlider>();
		CD_2=GameObject.Find("CD_2").GetComponent<UISlider>();
		con=GetComponent<CharacterController>();
		ve=Vector3.zero;
	
	}
	

	void Update () {

		//英雄掉出场景时死亡

		if (gameObject.transform.position.y<-10)
				{
				heroHp=0;
				}

		//玩家重力事件
		ve.x=0;
		// While airborne ve.y grows one unit more negative each frame; the vector is turned into
		// world space and moved at 4 units per second per unit of ve.
		if (!con.isGrounded)
		{ve.y--;
		}
		ve=transform.TransformDirection(ve);
		con.Move(ve*Time.deltaTime*4);

		//计算CD
		if((Time.time-NowTime_1)<6){
			CD_1.sliderValue=1-(Time.time-NowTime_1)/6;}
		else
		{CD_1.sliderValue=0;}


		if((Time.time-NowTime_2)<4){
			CD_2.sliderValue=1-(Time.time-NowTime_2)/4;}
		else
		{CD_2.sliderValue=0;}

		gold_number.text=goldnumber.ToString();
		Hp_text.text=heroHp.ToString();
		Mp_text.text=heroMp.ToString();
		Hp_ui.sliderValue=heroHp/100f;
		Mp_ui.sliderValue=heroMp/100f;

		// A lower HP than last frame, while still alive, starts the 0.4 s hurt reaction; nowheroHp
		// is then resynced every frame so equal or higher HP never triggers it.
		if((heroHp<nowheroHp)&(heroHp>0))
		{
			
			print(heroHp);
			nowheroHp=heroHp;
			StartCoroutine("ReceiverInjurt");
		}
		nowheroHp=heroHp;
		

		if(injurt_bool)
		{animation.CrossFade("injurt");}



		//简单动画逻辑

		if((attack_bool)&(!forward_bool&!particle1_bool&!particle2_bool&!injurt_bool))
		{
			// Attack plays only when no run, skill or hurt flag is set; turning below is further
			// blocked by attack and run.
			animation.CrossFade("attack");
		}
		else
		{
			animation.Stop("attack");
		}


		
		// Running needs no skill or hurt flag; it loops the run clip on the AudioSource and sets
		// ve.z for the Move at the top of the next Update.
		if((forward_bool)&(!particle1_bool&!particle2_bool&!injurt_bool))
		{


			if(audio.isPlaying==false)
			{
				audio.clip=Hero_run;
				audio.Play();
			}

			animation.CrossFade("run");
			ve.z=1;
		}
		else
		{
			
			if(audio.isPlaying==true)
			{
				audio.clip=Hero_run;
				audio.Stop();
			}
			ve.z=0;
			animation.Stop("run");
		}
		
		if((left_bool)&(!attack_bool&!forward_bool&!particle1_bool&!particle2_bool&!injurt_bool))
		{
			animation.CrossFade("leftrotate");
			// Turns at 60 degrees per second about the down axis; the right turn uses the negated
			// rate.
			transform.Rotate(Vector3.down*Time.deltaTime*60f);

		}
		else
		{			
			animation.Stop("leftrotate");
		}
		
		if((right_bool)&(!attack_bool&!forward_bool&!particle1_bool&!particle2_bool&!injurt_bool))
		{
		animation.CrossFade("rightrotate");
			transform.Rotate(Vector3.down*Time.deltaTime*-60f);
		}
		else
		{	
				animation.Stop("rightrotate");
		}
		
		if(death_bool)
		{
			animation.CrossFade("dead");
		}

		
		// Only skill 1's two particle systems follow a flag; skill 2's are fired with Emit in
		// ReceiverJineng2.
		if(particle1_bool)
		{
			particle1.enableEmission=true;
			particle1_2.enableEmission=true;

		}		
		else
		{
			particle1.enableEmission=false;
			particle1_2.enableEmission=false;
		}

		if((!left_bool&!right_bool&!attack_bool&!forward_bool&!particle1_bool&!particle2_bool&!injurt_bool))
		{
			idle2_bool=true;
		}
		else
		{idle2_bool=false;}
		if(idle2_bool)
		{animation.Play("idle2");}

		if(idle_bool)
		{animation.Play("idle");}

		if(heroHp<1)
		{heroHp=0;}

	}
	
	/// <summary>
	/// Runs every fixed step while HP is below 1: shows Panel2, hides Panel, sets the dead
	/// animation flag, starts Death and asks for the over scene in the same step.
	/// </summary>
	void FixedUpdate(){
		if(heroHp>100){heroHp=100;}
		if(heroMp>100){heroMp=100;}
		if (heroHp<1)
		{		
			NGUITools.SetActive(panel2,true);
			NGUITools.SetActive(panel,false);
			idle2_bool=false;
			death_bool=true;
			StartCoroutine(Death());
			Application.LoadLevel("over");
			
			
		}
		
	}

	/// <summary>
	/// After one second plays the death sound and freezes game time by setting timeScale to 0.
	/// </summary>
	IEnumerator Death()
	{
		yield return new WaitForSeconds(1f);
		audio.PlayOneShot(heroDead);
		Time.timeScale=0;
	}
	

//接收器方法接收来自事件监听器传来的消息，通过接受到的消息，设置Boolean值模拟按键的松开与按下
	IEnumerator ReceiverInjurt()
	{
		// For 0.4 s this flag blocks attack, run and turn animations and crossfades to the hurt
		// clip; the sound plays when it ends.
		injurt_bool=true;
		yield return new WaitForSeconds(0.4f);
		injurt_bool=false;
		audio.PlayOneShot(heroInjurt);
	}
	void  ReceiverAttackPress()
	{		attack_bool=true;
	}
	void  ReceiverAttackRelease()
	{attack_bool=false;
	}
	void  ReceiverForwardPress()
	{forward_bool=true;		
	}
	void  ReceiverForwardRelease()
	{forward_bool=false;
	}

	/// <summary>
	/// Needs 10 MP and more than 6 s since the last cast; with enough MP but still cooling down it
	/// does nothing, and without MP it shows a message for one second.
	/// </summary>
	IEnumerator ReceiverJineng1()
	{
		if(heroMp>=10)
		{		
			if(NowTime_1<(Time.time-6))
			{
				NowTime_1=Time.time;
				heroMp-=10;		
				animation.CrossFade("jineng1");
				audio.PlayOneShot(Jineng1_musice);
				
				// For 1.2 s this flag turns on both skill-1 emitters in Update and blocks run,
				// attack and turn.
				particle1_bool=true;
				yield return new WaitForSeconds(1.2f);
				particle1_bool=false;
			}
			
			
		}
		else
			{
				lessMp.text="lack of Mp";
				yield return new WaitForSeconds(1f);
				lessMp.text=string.Empty;
			}
	

	}
	IEnumerator ReceiverJineng2()
	{
		if(heroMp>=10)
		{
			// Same checks as skill 1 but with a 4 s cooldown; the flag lasts 2 s.
			if(NowTime_2<(Time.time-4))
			{NowTime_2=Time.time;
				heroMp-=10;		
		animation.CrossFade("jineng2");
				audio.PlayOneShot(Jineng2_musice);
		
		particle2_bool=true;
				particle2_2.Emit(1);
				particle2_1.Emit(1);
				

				yield return new WaitForSeconds(2f);
				particle2_bool=false;
			}


		}
		else
		{
			lessMp.text="lack of Mp";
			yield return new WaitForSeconds(1f);
			lessMp.text=string.Empty;
		}
		
		
	}
	void  ReceiverLeftPress()
	{left_bool=true;
	}
	void  ReceiverLeftPressRelease()
	{left_bool=false;
	}
	void  ReceiverRightPress()
	{right_bool=true;
	}
	void  ReceiverRightRelease()
	{right_bool=false;
	}

	/// <summary>
	/// Hits each Enemy within 2 units and less than 60 degrees off facing with 1 damage and a hit
	/// sound, while each Enemy out of range plays the miss sound. Baby targets get the same check
	/// without sounds.
	/// </summary>
	void ReceiverAttack1()
	{

		obj_enemys=GameObject.FindGameObjectsWithTag("Enemy");
		for ( int i=0;i<obj_enemys.Length;i++)
			{
			GameObject enemy=obj_enemys[i];
			if(Vector3.Distance(transform.position,enemy.transform.position)<2)
				{
				Vector3 dir=enemy.transform.position-transform.position;
				Vector3 forward=transform.forward;
				if(Vector3.Angle(dir,forward)<60)
					{
						enemy.SendMessage("ReceiveInjure",1);
						audio.PlayOneShot(Attack1);
					}										
				}
			else
			{
				audio.PlayOneShot(AttackNo);
			}
		}

			obj_babys=GameObject.FindGameObjectsWithTag("Baby");
			for(int j=0;j<obj_babys.Length;j++)
				{
					GameObject baby=obj_babys[j];
					if(Vector3.Distance(transform.position,baby.transform.position)<2)
					{
						Vector3 dir=baby.transform.position-transform.position;
						Vector3 forward=transform.forward;
						if(Vector3.Angle(dir,forward)<60)
						{
							baby.SendMessage("ReceiveInjure",1);
						}										
					}	
				}			

		
	
	}
	void ReceiverAttack2()
	{
		
		obj_enemys=GameObject.FindGameObjectsWithTag("Enemy");
		for ( int i=0;i<obj_enemys.Length;i++)
		{
			GameObject enemy=obj_enemys[i];
			if(Vector3.Distance(transform.position,enemy.transform.position)<2)
			{
				Vector3 dir=enemy.transform.position-transform.position;
				Vector3 forward=transform.forward;
				if(Vector3.Angle(dir,forward)<60)
				{
					enemy.SendMessage("ReceiveInjure",10);
					audio.PlayOneShot(Attack2);
				}										
			}
			else
			{
				audio.PlayOneShot(AttackNo);
			}
		}
			obj_babys=GameObject.FindGameObjectsWithTag("Baby");
			for(int j=0;j<obj_babys.Length;j++)
			{
				GameObject baby=obj_babys[j];
				if(Vector3.Distance(transform.position,baby.transform.position)<2)
				{
					Vector3 dir=baby.transform.position-transform.position;
					Vector3 forward=transform.forward;
					if(Vector3.Angle(dir,forward)<60)
					{
						baby.SendMessage("ReceiveInjure",10);
					}										
				}	
			}			
			
	
		
	}
	void ReceiveJinengInjure1()
		{
			Application.LoadLevel("main");
		}
	/// <summary>
	/// Sends 20 times the saved skill-2 level to every Enemy within 4 units regardless of facing,
	/// e.g. 40 at level 2; each farther one plays the miss sound.
	/// </summary>
	void ReceiveJinengInjure2()
		{
			obj_enemys=GameObject.FindGameObjectsWithTag("Enemy");
			for ( int i=0;i<obj_enemys.Length;i++)
			{
				GameObject enemy=obj_enemys[i];
				if(Vector3.Distance(transform.position,enemy.transform.position)<4)
				{


						enemy.SendMessage("ReceiveJinengInjure2",20*Jineng2Number);
					
				}
				else
				{
					audio.PlayOneShot(AttackNo);
				}
			}
		}
		

	/// <summary>
	/// Only lowers HP; Update notices the drop, and FixedUpdate handles reaching zero.
	/// </summary>
	void RecriverInjurt_enemy1(int damage)
	{
		heroHp-=damage;

	}
}
