/*
 * Hides the assigned object when the left mouse button is released.
 */
using UnityEngine;

public class putoff : MonoBehaviour {
	public GameObject obj;

	void Start () {
	
	}

	void Update () {
		if(Input.GetMouseButtonUp(0))
			{
			NGUITools.SetActive(obj,false);			
			}

	}
}
