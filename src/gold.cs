using UnityEngine;

public class gold : MonoBehaviour {

	// Use this for initialization
	public AudioClip goldClip;
	public hero heroScript;
	void Start () {
		heroScript=GameObject.Find("Hero").GetComponent<hero>();
	}
	
	// Update is called once per frame
	void Update () {
		//在update(帧更新)里面播放动画
		animation.Play("gold_rotate");
	}
	void  OnTriggerEnter (Collider  other){		
		if(other.gameObject.name=="Hero"){
			heroScript.goldnumber+=100;
			// Gold is saved immediately, so it survives the scene change.
			PlayerPrefs.SetInt("GoldNumber",heroScript.goldnumber);
			audio.PlayOneShot(goldClip);
			// The 0.3 s delay lets the sound begin; another entry before then pays again.
			Destroy(this.gameObject,0.3f);
		}
	}
}
