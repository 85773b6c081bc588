/*
 * Drives a menu screen: Start loads or seeds the saved gold and skill levels, counts launches and
 * finds the panels and labels, and Update copies the visibility flags and the three numbers onto
 * them every frame. Most Receiver methods just flip those flags, so a panel change shows on the
 * next Update; the rest quit, load scene "2" or buy skill upgrades.
 */
using UnityEngine;
using System.Collections;


public class receiver : MonoBehaviour
{
	
	
	GameObject obj0;		
	public GameObject obj;		
	public GameObject obj2;		
	public GameObject obj4;		
	public GameObject obj6;

	public GameObject obj5;
	public Texture2D tex;
	
	public UILabel jineng1;
	public UILabel jineng2;
	public UILabel goldtext;

	public bool obj0_bool=true;
	public bool obj_bool=true;
	public bool obj2_bool=false;	
	public bool obj4_bool=false;

	public int GameTime;
	public int GoldNumber;
	public int Jineng1Number;
	public int Jineng2Number;
	
	
	
	void  Start(){

		GameTime=PlayerPrefs.GetInt("GameTime");
		// GetInt returns 0 for a missing key, so a zero count means first launch: seed 100 gold
		// and level 1 for both skills before they are read below.
		if(GameTime==0)
			{
			PlayerPrefs.SetInt("GameTime",0);
			PlayerPrefs.SetInt("GoldNumber",100);	
			PlayerPrefs.SetInt("Jineng1Number",1);
			PlayerPrefs.SetInt("Jineng2Number",1);
				
			}

		GoldNumber=PlayerPrefs.GetInt("GoldNumber");
		Jineng1Number=PlayerPrefs.GetInt("Jineng1Number");
		Jineng2Number=PlayerPrefs.GetInt("Jineng2Number");
		GameTime++;
		PlayerPrefs.SetInt("GameTime",GameTime);	
		obj0=GameObject.Find("Pane0");
		obj=GameObject.Find("Panel");
		obj2=GameObject.Find("Pane2");
		obj4=GameObject.Find("Pane4");
		obj6=GameObject.Find("Panel6");
		obj5=GameObject.Find("Panel7");

		goldtext=GameObject.Find("goldNumber").GetComponent<UILabel>();
		jineng1=GameObject.Find("jineng1").GetComponent<UILabel>();
		jineng2=GameObject.Find("jineng2").GetComponent<UILabel>();
		obj_bool=true;
		
		print("game"+GameTime);
		print("gold"+GoldNumber);
		print("jineng1Int"+Jineng1Number);
		NGUITools.SetActive(obj6,false);
		NGUITools.SetActive(obj5,false);
	}
	
	IEnumerator ReceiverBegain(){
		
		obj_bool=false;
		yield return new WaitForSeconds(0.2f);

		obj4_bool=true;

	}
	
	IEnumerator ReceiverOut(){
		
		obj_bool=false;
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
		
	}
	
	void ReceiverAbout(){
		
		obj_bool=false;
		obj2_bool=true;
	}


	void ReceiverBack(){
		

		obj2_bool=false;
		obj_bool=true;
	}
	
	void  Update(){
		NGUITools.SetActive(obj,obj_bool);
		NGUITools.SetActive(obj2,obj2_bool);
		NGUITools.SetActive(obj0,obj0_bool);
		NGUITools.SetActive(obj4,obj4_bool);

		jineng1.text=Jineng1Number.ToString();
		jineng2.text=Jineng2Number.ToString();
		goldtext.text=GoldNumber.ToString();

	}
	
	void  OnGUI(){
		// For the first two seconds of play tex is drawn full screen; after that it is cleared and
		// the Pane0 flag goes false, which Update then applies.
		if(Time.time>2){
		tex=null;


			obj0_bool=false;



		}
		else
		{GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);}

		
	}

	IEnumerator Receiverji_1()
	{
		
		// Upgrade cost grows with the square of the current level: level 1 costs 100, level 2
		// costs 400. With the seeded 100 gold, 100 >= 100 leaves 0 gold and level 2; when gold is
		// short, Panel7 flashes for half a second.
		if(GoldNumber>=(100*Jineng1Number*Jineng1Number))
		{GoldNumber-=100*Jineng1Number*Jineng1Number;
			Jineng1Number+=1;
			PlayerPrefs.SetInt("Jineng1Number",Jineng1Number);
			PlayerPrefs.SetInt("GoldNumber",GoldNumber);
		}
		else
		{			
			NGUITools.SetActive(obj5,true);
			yield return new WaitForSeconds(0.5f);
			NGUITools.SetActive(obj5,false);
			
		}
		
	}
	IEnumerator Receiverji_2()
	{
		
		if(GoldNumber>=(100*Jineng2Number*Jineng2Number))
		{GoldNumber-=100*Jineng2Number*Jineng2Number;
			Jineng2Number+=1;
			PlayerPrefs.SetInt("Jineng2Number",Jineng2Number);
			PlayerPrefs.SetInt("GoldNumber",GoldNumber);
		}
		else
		{
			NGUITools.SetActive(obj5,true);
			yield return new WaitForSeconds(0.5f);
			NGUITools.SetActive(obj5,false);
			print(GoldNumber);
			
			
			
		}
		
	}

	IEnumerator ReceiverStartGame()
	{
				// Clearing the flag as well stops Update from reshowing Pane4 during the 0.1 s
				// wait before scene "2" loads.
				obj4_bool=false;
		NGUITools.SetActive(obj4,false);
		NGUITools.SetActive(obj6,true);
		yield return new WaitForSeconds(0.1f);
		
		Application.LoadLevel("2");
	}
		
}
