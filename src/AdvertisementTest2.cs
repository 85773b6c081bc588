/*
 * Initializes Unity Ads where supported, then from Start polls every five seconds, after a
 * one-second delay, and shows one ad once ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdvertisementTest2 : MonoBehaviour {

	// Use this for initialization

	void Awake () {
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		}
	
	void Start () {
		InvokeRepeating ("ShowAds", 1f, 5f);
	
	
	}


	void ShowAds(){
		if (Advertisement.IsReady ()) {
			var options = new ShowOptions {
				resultCallback = result => {Debug.Log(result.ToString());}
			};
			Advertisement.Show(null, options);
			// Stops the repeating poll, so only one ad is shown.
			CancelInvoke();
				}
	    }


}
