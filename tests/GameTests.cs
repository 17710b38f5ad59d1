/*
 * Plays the game through the host's command lines and checks what the scenes show, what
 * PlayerPrefs hold and what was printed. Each test starts from empty PlayerPrefs and a fresh
 * output capture, seeds coins where it needs them, calls Host.Start, then feeds commands with Run
 * just as if they were typed on standard input. The helpers find objects by name through
 * GameObject.Find, which skips inactive objects and children of inactive ones. So Shown doubles as
 * a visibility check, while the other helpers throw on a hidden object.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's objects, PlayerPrefs and time are static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// Captures everything the run prints: Show's scene lines, sounds, ads and opened URLs.
	/// Assertions search this text.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		// PlayerPrefs is static and Host.Start does not clear it, so without this a test would see
		// coins saved by an earlier test.
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
	}

	/// <summary>
	/// Each command already steps the engine at least one frame and prints the scene, so a state
	/// change shows up before the next assertion.
	/// </summary>
	static void Run (params string[] commands) {
		foreach (string command in commands)
			Host.Command (command);
	}

	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Throws if the object is hidden or has no Text, rather than returning null.
	/// </summary>
	static string Label (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static float Fill (string hpBar) {
		return GameObject.Find (hpBar).GetComponent<Image> ().fillAmount;
	}

	static Vector3 Position (string name) {
		return GameObject.Find (name).transform.position;
	}

	[Fact]
	public void MenuShowsSavedCoins () {
		PlayerPrefs.SetInt ("money", 1234);
		Host.Start ();
		Assert.Equal (" 1234", Label ("money"));
	}

	[Fact]
	public void BrowsingMapsShowsLockAndPriceThenOwnedMap1 () {
		PlayerPrefs.SetInt ("money", 2999);
		Host.Start ();
		Run ("UiController.nextMap");
		Assert.True (Shown ("Map2") && Shown ("locked") && Shown ("buyButtton") && Shown ("moneyForMap2") && Shown ("noMoney"));
		Assert.False (Shown ("owned"));
		Run ("UiController.prevMap");
		Assert.True (Shown ("owned"));
		Assert.False (Shown ("locked") || Shown ("buyButtton") || Shown ("noMoney"));
		Assert.Equal (0, GameObject.Find ("UI").GetComponent<UiController> ().map);
	}

	[Fact]
	public void BuyingMapTakesCoinsAndPlaysIt_TooFewCoinsChangeNothing () {
		PlayerPrefs.SetInt ("money", 5000);
		Host.Start ();
		Run ("UiController.nextMap", "UiController.Buy");
		// The price of Map2 follows from the coins: 5000 before and 2000 after means 3000, which
		// also fits 2999 showing noMoney.
		Assert.Equal (2000, PlayerPrefs.GetInt ("money"));
		Assert.Equal (" 2000", Label ("money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("map2"));
		Assert.True (Shown ("owned"));
		Assert.False (Shown ("locked"));

		Run ("UiController.nextMap", "UiController.Buy");
		Assert.Equal (2000, PlayerPrefs.GetInt ("money"));
		Assert.Equal (0, PlayerPrefs.GetInt ("map3"));
		Assert.True (Shown ("locked") && Shown ("noMoney"));

		// Scenes follow maps: Map1 plays as scene 2, Map2 as scene 3 and Map3 as scene 4.
		Run ("UiController.prevMap", "UiController.Play");
		Assert.Equal (3, Host.scene);
	}

	[Fact]
	public void BuyingGunMakesItCurrent_BrowsingToLockedGunKeepsIt () {
		PlayerPrefs.SetInt ("money", 5000);
		Host.Start ();
		Run ("UiController.switchBuy", "UiController.nextGun", "UiController.Buy");
		Assert.Equal (1, PlayerPrefs.GetInt ("gun2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("currentGun"));
		// Gun2 cost 2000 here: 5000 before, 3000 after.
		Assert.Equal (3000, PlayerPrefs.GetInt ("money"));
		Run ("UiController.nextGun");
		Assert.True (Shown ("Gun3") && Shown ("locked") && Shown ("noMoney"));
		Assert.Equal (2, PlayerPrefs.GetInt ("currentGun"));
	}

	[Fact]
	public void AddCoinsPlayAndExit () {
		PlayerPrefs.SetInt ("money", 100);
		Host.Start ();
		Run ("UiController.addCoins");
		Assert.Equal (400, PlayerPrefs.GetInt ("money"));
		Assert.Equal (" 400", Label ("money"));
		Run ("UiController.Play");
		Assert.Equal (2, Host.scene);

		Host.Start ();
		Run ("UiController.exitGame");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void WhalesComeBackWithin1To2SecondsAndSwimAcross () {
		Host.Start ();
		// The wait of 0.98 seconds runs 49 frames of 0.02 seconds, and the whales are still at
		// their x of 20. The next 1.04 seconds adds 52 frames, and by then each whale has
		// respawned on one side and heads for x = ±12 on the other.
		Run ("UiController.Play", "wait 0.98");
		Assert.All (new[] { "Whale1", "Whale2", "Whale3" }, whale => Assert.Equal (20, Position (whale).x));
		Run ("wait 1.04");
		string[] whales = { "Whale1", "Whale2", "Whale3" };
		float[] x = whales.Select (whale => Position (whale).x).ToArray ();
		for (int i = 0; i < 3; i++) {
			Assert.InRange (Math.Abs (x[i]), 6.8f, 11.95f);
			Assert.Equal (-12 * Math.Sign (x[i]), GameObject.Find (whales[i]).GetComponent<Whale> ().dest.x);
		}
		Run ("wait 1");
		for (int i = 0; i < 3; i++)
			Assert.InRange (Math.Sign (x[i]) * (x[i] - Position (whales[i]).x), 4.5f, 5.01f);
	}

	[Fact]
	public void ShootingWhaleHurtsScoresAndKillingItPaysAndRespawns () {
		PlayerPrefs.SetInt ("money", 0);
		Host.Start ();
		Run ("UiController.Play", "wait 2.1", "click Whale1");
		// One shot leaves 0.625 of the bar, so three shots kill the whale.
		Assert.Equal (0.625f, Fill ("hpBar1"));
		Assert.Equal ("Score: 10", Label ("ScoreText"));
		Assert.Contains ("sound: shoot", output.ToString ());
		Assert.DoesNotContain ("sound: whaleDie", output.ToString ());

		Run ("click Whale1", "click Whale1");
		Assert.Contains ("sound: whaleDie", output.ToString ());
		Assert.Equal ("Score: 45", Label ("ScoreText"));
		Assert.Equal ("Money: 5", Label ("MoneyText"));
		Assert.Equal (5, PlayerPrefs.GetInt ("money"));
		Run ("wait 0.98");
		Assert.False (Shown ("Whale1"));
		Run ("wait 1.04");
		Assert.True (Shown ("Whale1"));
		Assert.Equal (1, Fill ("hpBar1"));
	}

	[Fact]
	public void MenuFromMapKeepsAudioAndShowsCoinsWon () {
		PlayerPrefs.SetInt ("money", 40);
		Host.Start ();
		Run ("UiController.Play", "wait 2.1", "click Whale1", "click Whale1", "click Whale1", "GameController.Menu");
		Assert.Equal (1, Host.scene);
		Assert.True (Shown ("Audio"));
		Assert.Equal (" 45", Label ("money"));
	}

	[Fact]
	public void AdsShowOnceLoaded () {
		Host.Start ();
		Run ("UiController.Play", "GameController.Menu");
		// Clearing the capture means that only output from the second Play onward is checked.
		output.GetStringBuilder ().Clear ();
		Run ("UiController.Play");
		Assert.Contains ("ad shown: interstitial", output.ToString ());
		Run ("GameController.moreGames");
		Assert.Contains ("open: https://play.google.com/store/apps/developer?id=GarsaTor+INC", output.ToString ());
		Run ("GameController.Menu", "UiController.showRewardedVideo");
		Assert.Contains ("ad shown: rewarded video", output.ToString ());
		Run ("UiController.showRewardedVideo");
		Assert.Contains ("ad not loaded: rewarded video", output.ToString ());
	}

	[Fact]
	public void GoldenWhaleOffersRewardedAdAfter10Seconds () {
		Host.Start ();
		Run ("UiController.Play", "wait 9.9");
		Assert.Equal (10, Position ("GoldenWhale").y);
		Run ("wait 7");
		Assert.Equal (3.5f, Position ("GoldenWhale").y);
		Run ("click GoldenWhale");
		Assert.True (Shown ("Menu"));

		Run ("GoldenWhale.ShowRewardedAd", "wait 1");
		Assert.Contains ("ad shown: rewarded video", output.ToString ());
		Assert.InRange (Position ("GoldenWhale").y, 4.4f, 4.6f);
		Run ("wait 16.5");
		Assert.Equal (3.5f, Position ("GoldenWhale").y);
		Run ("GoldenWhale.goBack", "wait 1");
		Assert.InRange (Position ("GoldenWhale").y, 4.4f, 4.6f);
		// The wait that watching started is stopped: the next offer is 30 seconds after dismissing.
		Run ("wait 28");
		Assert.Equal (10, Position ("GoldenWhale").y);
		Run ("wait 2");
		Assert.True (Position ("GoldenWhale").y < 10);
	}

	[Fact]
	public void BoughtMap3HasItsWhalesAndMap1ItsOwn () {
		PlayerPrefs.SetInt ("money", 7000);
		Host.Start ();
		Run ("UiController.nextMap", "UiController.nextMap", "UiController.Buy", "UiController.Play", "wait 2.1", "click Whale1");
		Assert.Equal (4, Host.scene);
		// On Map3 the same shot of 37.5 health against 700 leaves 662.5. Eighteen more clicks make
		// 19 hits, or 712.5 in all, so only the last click kills.
		Assert.Equal (662.5f / 700, Fill ("hpBar1"), 4);
		Run (Enumerable.Repeat ("click Whale1", 18).ToArray ());
		Assert.Equal ("Score: 280", Label ("ScoreText"));
		Assert.Equal ("Money: 20", Label ("MoneyText"));
		Assert.Equal (20, PlayerPrefs.GetInt ("money"));

		Run ("GameController.Menu", "UiController.Play", "wait 2.1", "click Whale1");
		Assert.Equal (2, Host.scene);
		// Back on Map1 the whale has its own health again: one shot leaves 0.625.
		Assert.Equal (0.625f, Fill ("hpBar1"));
	}
}
