/*
 * Decides the outcome when the hero touches this trigger, matching it by object name: FixedUpdate
 * keeps a fresh list of Enemy-tagged objects, and on contact two or fewer left shows Panel5 and
 * plays the win clip once, while more flashes Panel6 for one second.
 */
using UnityEngine;
using System.Collections;

public class win :MonoBehaviour {
	public GameObject hero;
	

	public GameObject[] enemys;
	public GameObject panel5;
	public GameObject panel6;
	
	public bool playIf;

	public AudioClip win_misce;




	void Start () {
				hero=GameObject.Find("Hero");
		
	
		panel5=GameObject.Find("Panel5");
		panel6=GameObject.Find("Panel6");
		NGUITools.SetActive(panel5,false);
		NGUITools.SetActive(panel6,false);
		
		playIf=true;
	}
	

	void  FixedUpdate(){
		enemys=GameObject.FindGameObjectsWithTag("Enemy");
	}
	
	 IEnumerator OnTriggerEnter(Collider other)
		{

		if(other.gameObject.name==hero.gameObject.name)
			{
			print(enemys.Length);
			if(enemys.Length<=2)
			{NGUITools.SetActive(panel5,true);
				if(playIf){
					audio.PlayOneShot(win_misce);
					playIf=false;
				}
					}
			else
			
					{
				NGUITools.SetActive(panel6,true);
					yield return new WaitForSeconds(1f);
					NGUITools.SetActive(panel6,false);
					}
			}
			}

}
