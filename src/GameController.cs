/*
 * Keeps the in-round score and money counters and their labels, reactivates a whale after a random
 * 1 to 2 second delay, and handles menu loading and ad calls through a scene object found by name.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
public class GameController : MonoBehaviour {

	public GameObject[] Whales;

	private int score;
	private int money;

	public Text ScoreText;
	public Text MoneyText;

	void Start () {
		showAd ();
	}

	public void RespawnWhale(GameObject whale){


		StartCoroutine (respawn(Random.Range (1f, 2f),whale));
	}

	public IEnumerator respawn(float waitTime,GameObject whale){

		yield return new WaitForSeconds (waitTime);

		// setPosition runs before SetActive(true), so the whale shows up already at its new place.
		whale.GetComponent<Whale> ().setPosition ();
		whale.SetActive (true);
	}

	public void increaseScore(int amount){

		score += amount;
		ScoreText.text = "Score: " + score;
	}

	public void increaseMoney(int amount){
		Debug.Log ("asd");
		money += amount;
		MoneyText.text = "Money: " + money;
	}

	public void Menu(){

		Application.LoadLevel (1);


	}

	public void showAd ()
	{
		GameObject.Find ("ADMOB").GetComponent<admobdemo> ().showInterstitial ();
		GameObject.Find ("ADMOB").GetComponent<admobdemo> ().loadInterstitial ();
	}
	public void moreGames(){

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=GarsaTor+INC");
	}
}
