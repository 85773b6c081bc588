using UnityEngine;

public class addHp : MonoBehaviour {
	public AudioClip addHpClip;
	public hero heroScript;
	// Use this for initialization
	void Start () {
		heroScript=GameObject.Find("Hero").GetComponent<hero>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void  OnTriggerEnter (Collider  other){		
		if(other.gameObject.name=="Hero"){
			// No cap is applied here; HP may exceed its maximum.
			heroScript.heroHp+=30;
			audio.PlayOneShot(addHpClip);
			// Short delay lets the pickup sound start before removal; repeated entries within 0.3
			// s add again.
			Destroy(this.gameObject,0.3f);
		}
	}
}
