using UnityEngine;

public class gold_Big : MonoBehaviour {
	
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
			// Big gold is worth 1000, ten times a normal coin.
			heroScript.goldnumber+=1000;
			// Saved at once under the same key as normal gold.
			PlayerPrefs.SetInt("GoldNumber",heroScript.goldnumber);
			audio.PlayOneShot(goldClip);
			Destroy(this.gameObject,0.3f);
		}
	}
}
