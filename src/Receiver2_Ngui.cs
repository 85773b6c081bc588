/*
 * Handles NGUI button messages that load the main scene or the scenes named 3 and 4, and hides the
 * panel shown at start.
 */
using UnityEngine;

public class Receiver2_Ngui : MonoBehaviour {
	
	// Use this for initialization
	public GameObject panel7;
	
	void Start () {
		// panel7 actually holds the object named Panel8.
		panel7 = GameObject.Find ("Panel8");
		NGUITools.SetActive (panel7, true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ReceiverAgain ()     //重玩按钮调用这个方法
	{
		Application.LoadLevel ("main");
		// Time.timeScale carries over scene loads, so only this method resets it to 1.
		Time.timeScale = 1;
	}
	
	void ReceiverOver ()  //死亡界面的返回主界面按钮调用这个方法
	{
		Application.LoadLevel ("main");
	}
	void ReceiverBack ()  //返回主界面按钮调用这个方法
	{
		Application.LoadLevel ("main");
		
		
	}
	void ReceiverNext ()
	{
		Application.LoadLevel ("3");
	}   
	void ReceiverNext3 ()
	{
		Application.LoadLevel ("4");
	}   
	
	void ReceiverKnow ()
	{
		NGUITools.SetActive (panel7, false);
	}  
}
