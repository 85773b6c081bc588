using UnityEngine;

public class addMp : MonoBehaviour {
	public AudioClip addMpClip;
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
			// No cap on mana; re-entering within 0.3 s adds again.
			heroScript.heroMp+=30;
			audio.PlayOneShot(addMpClip);
			Destroy(this.gameObject,0.3f);
		}
	}
}
