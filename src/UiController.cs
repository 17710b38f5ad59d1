/*
 * Drives a shop screen for maps and guns whose ownership, selected gun and money balance live in
 * PlayerPrefs, where a missing key reads as 0, so unbought items count as locked. nextMap, prevMap
 * and checkMap step or redraw the map index (1 to 3), and nextGun, prevGun and checkGun do the
 * same for the gun index (1 to 4), each toggling the lock overlay, buy button, owned badge, price
 * label and not-enough-money hint. Buy routes to buyMap or buyGun depending on mapSelect, which
 * switchBuy flips. Play loads the scene for the last owned map shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiController : MonoBehaviour {

	public GameObject Map1;
	public GameObject Map2;
	public GameObject Map3;

	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;

	public GameObject blackScreen;
	public GameObject locked;

	public GameObject buyButtton;
	public GameObject buyButton2;

	public GameObject owned;

	public GameObject moneyForMap2;
	public GameObject moneyForMap3;
	public GameObject Gun2Money;
	public GameObject Gun3Money;
	public GameObject Gun4Money;

	public Text money;
	public GameObject noMoney;

	/// <summary>
	/// Zero-based index of the map that Play will load; it only changes when an owned map is shown
	/// or bought, so viewing a locked map leaves the previous owned one in place.
	/// </summary>
	public int map;
	/// <summary>
	/// True routes Buy to buyMap, false to buyGun; it is reset to true in Start and flipped only by
	/// switchBuy.
	/// </summary>
	public bool mapSelect = true;

	/// <summary>
	/// Map and gun currently shown, 1-based; they start at 1 and the step methods keep them within
	/// 1..3 and 1..4.
	/// </summary>
	public int mapNumber = 1;
	public int gunNumber = 1;




	// Use this for initialization
	void Start () {

		// The leading space is part of every balance string written to this label, here and after
		// each purchase or reward.
		money.text = " " + PlayerPrefs.GetInt ("money");


		mapSelect = true;
		// Both refreshes run with the indices at 1, so gun 1 is saved as currentGun and the shared
		// overlays start cleared.
		checkGun ();
		checkMap ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showRewardedVideo(){

		GameObject.Find ("ADMOB").GetComponent<admobdemo> ().showRewardedVideo ();
	}


	public void nextMap(){
		// Stepping stops at 3: from 1 the index becomes 2 and case 2 runs, and from 2 it becomes 3
		// and case 3 runs.
		if (mapNumber < 3) {
			mapNumber++;
		switch (mapNumber) {
		case 2:
			// Map 2 costs 3000. With 2500 coins and no purchase, noMoney shows alongside the lock
			// and price; with 3000 or more, only the lock, buy button and price show.
			if (PlayerPrefs.GetInt ("map2") == 0) {
				if (PlayerPrefs.GetInt ("money") < 3000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}

				blackScreen.SetActive (true);
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
				moneyForMap2.SetActive(true);
				moneyForMap3.SetActive(false);
			} else {
				noMoney.SetActive (false);
				// An owned map becomes the one Play loads: index 1 here means scene 3.
				map = 1;
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(false);
				blackScreen.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			// Map2 is left active when moving on to map 3; prevMap hides Map3 again to return to
			// it.
			Map2.SetActive (true);
			
			break;

		case 3:
			if (PlayerPrefs.GetInt ("map3") == 0) {
				// Map 3 costs 7000; this only compares the balance, and nothing is spent until
				// buyMap.
				if (PlayerPrefs.GetInt ("money") < 7000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(true);
				blackScreen.SetActive (true);
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
			} else {
				noMoney.SetActive (false);
				map = 2;
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(false);
				blackScreen.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Map3.SetActive (true);
			break;

			default:
				break;
		}
	

		}

	}


	/// <summary>
	/// Redraws the current mapNumber without moving it, using the same branches as nextMap plus the
	/// map 1 case, which hides Map2 and clears every lock element.
	/// </summary>
	public void checkMap(){
		
		switch (mapNumber) {

			case 1:
			map = 0;
			noMoney.SetActive (false);
			Map2.SetActive (false);
			blackScreen.SetActive (false);
			locked.SetActive (false);
			buyButtton.SetActive (false);
			owned.SetActive (true);
			break;
			case 2:
			if (PlayerPrefs.GetInt ("map2") == 0) {
				if (PlayerPrefs.GetInt ("money") < 3000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				blackScreen.SetActive (true);
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
				moneyForMap2.SetActive(true);
				moneyForMap3.SetActive(false);
			} else {
				noMoney.SetActive (false);
				map = 1;
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(false);
				blackScreen.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Map2.SetActive (true);
			Map2.SetActive (true);
			break;
			case 3:
			if (PlayerPrefs.GetInt ("map3") == 0) {
				if (PlayerPrefs.GetInt ("money") < 7000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(true);
				blackScreen.SetActive (true);
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
			} else {
				noMoney.SetActive (false);
				map = 2;
				moneyForMap2.SetActive(false);
				moneyForMap3.SetActive(false);
				blackScreen.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Map3.SetActive (true);
			break;

			default:
			break;
		}
	}
	/// <summary>
	/// No case 3 is needed: decrementing from at most 3 lands on 1 or 2.
	/// </summary>
	public void prevMap(){

		if (mapNumber > 1) {
			mapNumber--;
			switch (mapNumber) {

			case 1:
				map = 0;
				noMoney.SetActive (false);
				Map2.SetActive (false);
				blackScreen.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
				
				break;

			case 2:
				if (PlayerPrefs.GetInt ("map2") == 0) {
					if (PlayerPrefs.GetInt ("money") < 3000) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					moneyForMap2.SetActive(true);
					blackScreen.SetActive (true);
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					noMoney.SetActive (false);
					noMoney.SetActive (false);
					map = 1;
					blackScreen.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				moneyForMap3.SetActive(false);
				// Returning to map 2 always comes from map 3, so Map3 and its price are hidden
				// here.
				Map3.SetActive (false);
				break;

				

			default:
				break;
			}
		}
	}


	/// <summary>
	/// Gun prices are 2000 for gun 2, 3500 for gun 3 and 5000 for gun 4. Each step hides the
	/// previous gun's object and shows the new one, since the index moves by one.
	/// </summary>
	public void nextGun(){

		if (gunNumber < 4) {
			gunNumber++;
			switch (gunNumber) {

			case 2:
				if (PlayerPrefs.GetInt ("gun2") == 0) {

					if (PlayerPrefs.GetInt ("money") < 2000) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					Gun2Money.SetActive (false);
					// currentGun is only rewritten for owned guns, so stepping onto a locked gun
					// keeps the last owned choice as the saved one.
					PlayerPrefs.SetInt ("currentGun", 2);
					noMoney.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				Gun1.SetActive (false);
				Gun2.SetActive (true);
				break;

			case 3:
				if (PlayerPrefs.GetInt ("gun3") == 0) {
					if (PlayerPrefs.GetInt ("money") < 3500) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					Gun3Money.SetActive (false);
					PlayerPrefs.SetInt ("currentGun", 3);
					noMoney.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				Gun2.SetActive (false);
				Gun3.SetActive (true);
				
				break;

			case 4:
				if (PlayerPrefs.GetInt ("gun4") == 0) {
					if (PlayerPrefs.GetInt ("money") < 5000) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					Gun4Money.SetActive (false);
					PlayerPrefs.SetInt ("currentGun", 4);
					noMoney.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				Gun3.SetActive (false);
				Gun4.SetActive (true);
				break;
			}
		}
	}
	/// <summary>
	/// Mirrors nextGun: going down from gun N hides Gun N+1. Gun 1 needs no ownership check and is
	/// always saved as currentGun.
	/// </summary>
	public void prevGun(){

		if (gunNumber > 1) {
			gunNumber--;
			switch (gunNumber) {

			case 1:
				PlayerPrefs.SetInt ("currentGun", 1);
				noMoney.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
				Gun1.SetActive (true);
				Gun2.SetActive (false);
				break;

			case 2:
				if (PlayerPrefs.GetInt ("gun2") == 0) {

					if (PlayerPrefs.GetInt ("money") < 2000) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					Gun2Money.SetActive (false);
					PlayerPrefs.SetInt ("currentGun", 2);
					noMoney.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				Gun3.SetActive (false);
				Gun2.SetActive (true);
				break;

			case 3:
				if (PlayerPrefs.GetInt ("gun3") == 0) {
					if (PlayerPrefs.GetInt ("money") < 3500) {
						noMoney.SetActive (true);
					} else {
						noMoney.SetActive (false);
					}
					locked.SetActive (true);
					buyButtton.SetActive (true);
					owned.SetActive (false);
				} else {
					Gun3Money.SetActive (false);
					PlayerPrefs.SetInt ("currentGun", 3);
					noMoney.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);
				}
				Gun4.SetActive (false);
				Gun3.SetActive (true);
				break;
			}
		}
	}


	/// <summary>
	/// Redraws gunNumber in place; for 2 to 4 it hides a neighboring gun object as the step methods
	/// do, and for 1 it selects gun 1 outright.
	/// </summary>
	public void checkGun(){
		switch (gunNumber) {

		case 1:
			PlayerPrefs.SetInt ("currentGun", 1);
			noMoney.SetActive (false);
			locked.SetActive (false);
			buyButtton.SetActive (false);
			owned.SetActive (true);
			Gun1.SetActive (true);
			Gun2.SetActive (false);
			break;

		case 2:
			if (PlayerPrefs.GetInt ("gun2") == 0) {
				
				if (PlayerPrefs.GetInt ("money") < 2000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
			} else {
				Gun2Money.SetActive (false);
				PlayerPrefs.SetInt ("currentGun", 2);
				noMoney.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Gun3.SetActive (false);
			Gun2.SetActive (true);
			break;

		case 3:
			if (PlayerPrefs.GetInt ("gun3") == 0) {
				if (PlayerPrefs.GetInt ("money") < 3500) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
			} else {
				Gun3Money.SetActive (false);
				PlayerPrefs.SetInt ("currentGun", 3);
				noMoney.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Gun4.SetActive (false);
			Gun3.SetActive (true);
			break;

		case 4:
			if (PlayerPrefs.GetInt ("gun4") == 0) {
				if (PlayerPrefs.GetInt ("money") < 5000) {
					noMoney.SetActive (true);
				} else {
					noMoney.SetActive (false);
				}
				locked.SetActive (true);
				buyButtton.SetActive (true);
				owned.SetActive (false);
			} else {
				Gun4Money.SetActive (false);
				PlayerPrefs.SetInt ("currentGun", 4);
				noMoney.SetActive (false);
				locked.SetActive (false);
				buyButtton.SetActive (false);
				owned.SetActive (true);
			}
			Gun3.SetActive (false);
			Gun4.SetActive (true);
			break;
		}

	}

	/// <summary>
	/// A single buy button serves both shops, with mapSelect deciding which index is bought.
	/// </summary>
	public void Buy(){
		if (mapSelect) {
			buyMap ();
		} else {
			buyGun ();
		}
		
	}

	/// <summary>
	/// A purchase happens only when the item is unowned and the balance covers the price; otherwise
	/// nothing changes, not even the noMoney hint. Example: buying map 3 with 7500 coins leaves
	/// 500, sets map3 to 1, map to 2 and currentMap to 3.
	/// </summary>
	public void buyMap(){
		Debug.Log ("intra la harta");
		switch (mapNumber) {

		case 2:
				if (PlayerPrefs.GetInt("map2") ==0 && PlayerPrefs.GetInt("money") >= 3000) {
					map = 1;
					PlayerPrefs.SetInt ("currentMap", 2);
					PlayerPrefs.SetInt ("map2", 1);
					moneyForMap2.SetActive (false);
					noMoney.SetActive (false);
					// The balance is read again and rewritten, so the deduction is stored before
					// the label is refreshed from it.
					PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 3000);
					money.text = " " + PlayerPrefs.GetInt ("money");
					blackScreen.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);

		}
			break;

		case 3:
				if (PlayerPrefs.GetInt("map3") ==0 && PlayerPrefs.GetInt("money") >= 7000) {
					map = 2;
					PlayerPrefs.SetInt ("currentMap", 3);
					PlayerPrefs.SetInt ("map3", 1);
					moneyForMap3.SetActive (false);
					noMoney.SetActive (false);
					PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 7000);
					money.text = " " + PlayerPrefs.GetInt ("money");
					blackScreen.SetActive (false);
					locked.SetActive (false);
					buyButtton.SetActive (false);
					owned.SetActive (true);

		}
			break;
		
		}
	}

	/// <summary>
	/// Follows the same pattern as buyMap for guns 2 to 4, and a successful purchase also makes the
	/// gun the saved currentGun. Gun 1 has no case because it is never locked.
	/// </summary>
	public void buyGun(){
		Debug.Log ("intra la arma");
		switch (gunNumber) {

			case 2:
		if (PlayerPrefs.GetInt("gun2") ==0 && PlayerPrefs.GetInt("money") >= 2000) {
			Gun2Money.SetActive (false);
			PlayerPrefs.SetInt ("currentGun", 2);
			PlayerPrefs.SetInt ("gun2", 1);
			noMoney.SetActive (false);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 2000);
			money.text = " " + PlayerPrefs.GetInt ("money");
			locked.SetActive (false);
			buyButtton.SetActive (false);
			owned.SetActive (true);
			
		}
			break;

			case 3:
		if (PlayerPrefs.GetInt("gun3") ==0 && PlayerPrefs.GetInt("money") >= 3500) {
			Gun3Money.SetActive (false);
			PlayerPrefs.SetInt ("currentGun", 3);
			PlayerPrefs.SetInt ("gun3", 1);
			noMoney.SetActive (false);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 3500);
			money.text = " " + PlayerPrefs.GetInt ("money");
			locked.SetActive (false);
			buyButtton.SetActive (false);
			owned.SetActive (true);
			
		}
			break;

			case 4:
		if (PlayerPrefs.GetInt("gun4") ==0 && PlayerPrefs.GetInt("money") >= 5000) {
			Gun4Money.SetActive (false);
			PlayerPrefs.SetInt ("currentGun", 4);
			PlayerPrefs.SetInt ("gun4", 1);
			noMoney.SetActive (false);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 5000);
			money.text = " " + PlayerPrefs.GetInt ("money");
			locked.SetActive (false);
			buyButtton.SetActive (false);
			owned.SetActive (true);
			
		}
			break;
		}
	}

	public void switchBuy(){

		mapSelect = !mapSelect;
	}

	public void Play(){

		PlayerPrefs.SetInt ("currentMap", map);
		// map is zero-based while the playable scenes start at build index 2, so maps 0, 1 and 2
		// load scenes 2, 3 and 4. The line above overwrites currentMap with the zero-based index.
		Application.LoadLevel (map + 2);
	}

	public void addCoins(){
	
		// Each call adds a flat 300 coins to the saved balance; it does not recheck the noMoney
		// hint for the item on screen.
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 300);
		money.text = " " + PlayerPrefs.GetInt ("money");
	}
	public void exitGame(){
	
		Application.Quit ();
	}
}
