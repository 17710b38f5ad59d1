using UnityEngine;
using System.Collections;

/// <summary>
/// The whale idles off screen at y 10 and, once seeAd is set and a rewarded video is ready, drifts
/// down to y 3.5 to offer the ad.
/// </summary>
public class GoldenWhale : MonoBehaviour {

	Vector3 dest;
	public GameObject Menu;
	public bool seeAd;
	
	// Update is called once per frame
	void Update () {

		// Moves at one unit per second toward dest, so the 6.5 unit trip down takes about 6.5
		// seconds.
		transform.position = Vector3.MoveTowards (transform.position, dest, 1 * Time.deltaTime);

		// Keeps asking for a rewarded video every frame until one is ready; the whale only comes
		// down after that.
		if (!GameObject.Find ("ADMOB").GetComponent<admobdemo> ().checkIfRewaededVideoIsReady()) {
			GameObject.Find ("ADMOB").GetComponent<admobdemo> ().loadRewardedVideo ();
		}
			else if(seeAd){
				
				dest = new Vector3 (0f, 3.5f, -9f);

			}
	}


	/// <summary>
	/// Clicking the whale opens the ad offer menu.
	/// </summary>
	void OnMouseOver(){
		if (Input.GetKeyDown ("mouse 0")) {
			Menu.SetActive (true);
		}

	}
	void Start(){
		// The first offer can come no sooner than 10 seconds after start.
		StartCoroutine(Wait(10));
		dest = new Vector3 (0f, 10f, -9f);
		GameObject.Find ("ADMOB").GetComponent<admobdemo> ().loadRewardedVideo ();
	}

	IEnumerator Wait(float waitTime){
		yield return new WaitForSeconds (waitTime);
		seeAd = true;
	}
		

	public void ShowRewardedAd(){

		GameObject.Find ("ADMOB").GetComponent<admobdemo>().showRewardedVideo();
		goBack ();
		StartCoroutine (Wait (10));
		// Runs after Wait was started, so the coroutine later turns seeAd back on.
		seeAd = false;


	}

	public void goBack(){

		dest = new Vector3 (0f, 10f, -9f);
		// A wait still pending is stopped, so the next offer comes 30 seconds after dismissing;
		// ShowRewardedAd starts its own 10 second wait after this one.
		StopAllCoroutines ();
		StartCoroutine (Wait (30f));
		seeAd = false;
	}
}
