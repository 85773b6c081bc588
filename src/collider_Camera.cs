/*
 * Adjusts the SmoothFollow distance on collision. Hitting the object named like aa shortens it by
 * one; any other hit lengthens it by one until it reaches 8, where it is held.
 */
using UnityEngine;

public class collider_Camera : MonoBehaviour {
	
	public SmoothFollow followJS;
	public  GameObject aa;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision){
		
		print("fuck");
		if (collision.collider.gameObject.name == aa.gameObject.name){
				
			followJS.distance --;
					}
		else if(followJS.distance<8){
			
			followJS.distance++;
		}
			else
			{
			followJS.distance=8;
		}
	}
	
}
