/*
 * Opens a breakable object once when ReceiveInjure is called. It plays sound and animation, waits
 * two seconds, destroys itself and spills gold.
 */
using UnityEngine;
using System.Collections;

public class break_Other : MonoBehaviour {
	public AudioClip Open_muisce;
	public bool PlayOrno;
	public int a;
	public GameObject gold;
	// Use this for initialization
	void Start () {
		PlayOrno=true;
		this.gold =GameObject.Find("gold");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator ReceiveInjure(int a)
	{
		if(PlayOrno){
			audio.PlayOneShot(Open_muisce);
			animation.CrossFade("Open");
			PlayOrno=false;
			yield return new WaitForSeconds(2.0f);
			// The argument is overwritten; the integer Range gives 1 to 5 coins, placed one unit
			// apart along x.
			a=Random.Range(1,6);
			Destroy(this.gameObject);
			for(int i=0;i<a;i++)
			{
				Instantiate(gold, new Vector3 (transform.position.x + i * 1, transform.position.y + 1 , transform.position.z), transform.rotation);
			}}
	}
	
	
}
