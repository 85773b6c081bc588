/*
 * Spawns a group of enemies the first time the object named Hero enters this trigger. Each spawn
 * is given this object's Panel1 reference.
 */
using UnityEngine;

public class addEnmey : MonoBehaviour {
	
	// Use this for initialization
	public GameObject[] enemy;
	public GameObject panel1;
	
	public bool addOrno;
	void Awake()
	{
		panel1=GameObject.Find("Panel1");
	}
	void Start () {
		addOrno=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		if(addOrno){
			for(int i=0;i<enemy.Length;i++){
				
				if(other.collider.gameObject.name=="Hero"){
					GameObject clone;
					// Enemy i is placed at x+5i and z+5+5(i+1), e.g. i=0 at (x, y, z+10) and i=1
					// at (x+5, y, z+15).
					clone=(GameObject)Instantiate(enemy[i],new Vector3(this.gameObject.transform.position.x+5*i,this.gameObject.transform.position.y,this.gameObject.transform.position.z+5.0f+5*(i+1)),this.gameObject.transform.rotation);
				clone.GetComponent<Enemy_2>().panel1=panel1;
				// Cleared inside the loop but checked only before it, so every enemy spawns on the
				// first entry and later entries spawn none.
				addOrno=false;
				
				}
			}
			
		}}
}
