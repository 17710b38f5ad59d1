// The engine's host part, on the stand-in in stubs/: lays out the scenes' objects as their scene
// files would hold them and plays the commands typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host {

	const float step = 0.02f;
	public static int scene;

	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// A new run: lays out scene 0, then loads the menu.
	/// </summary>
	public static void Start () {
		Engine.Clear ();
		Engine.sceneLoader = Load;
		Load (0);
		Application.LoadLevel (1);
		Engine.Step (step);
		Show ();
	}

	/// <summary>
	/// Runs `Script.method`, `click NAME` or `wait SECONDS`, then shows what the player sees.
	/// </summary>
	public static void Command (string line) {
		string[] words = line.Trim ().Split (' ');
		float seconds;
		if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int frame = (int) Math.Round (seconds / step); frame > 0 && !Engine.quit; frame--)
				Engine.Step (step);
		} else if (words.Length == 2 && words[0] == "click" && GameObject.Find (words[1]) != null) {
			Engine.Click (GameObject.Find (words[1]));
			Engine.Step (step);
		} else {
			// As a button's OnClick: the public method of the script, then the rest of the frame.
			string[] call = line.Trim ().Split ('.');
			Object script = Object.FindObjectsOfType (typeof (MonoBehaviour)).FirstOrDefault (b => call.Length == 2 && b.GetType ().Name == call[0]);
			MethodInfo method = script == null ? null : script.GetType ().GetMethod (call[1], Type.EmptyTypes);
			if (method == null) {
				Console.WriteLine ("no such script, method or object: " + line);
				return;
			}
			method.Invoke (script, null);
			Engine.Step (step);
		}
		Show ();
	}

	static void Show () {
		Console.WriteLine ("scene " + scene + ": " + string.Join (", ", Object.FindObjectsOfType (typeof (GameObject)).Cast<GameObject> ().Select (o => o.name
			+ (o.GetComponent<Text> () != null ? " \"" + o.GetComponent<Text> ().text + "\"" : "")
			+ (o.GetComponent<Image> () != null ? " fill " + o.GetComponent<Image> ().fillAmount.ToString ("0.###", CultureInfo.InvariantCulture) : "")
			+ (o.GetComponent<Whale> () != null || o.GetComponent<GoldenWhale> () != null ? " at " + o.transform.position : ""))));
	}

	static GameObject Add (string name, bool active = true, GameObject parent = null) {
		GameObject added = new GameObject (name);
		added.SetActive (active);
		added.transform.parent = parent == null ? null : parent.transform;
		return added;
	}

	static Text Label (string name, string text) {
		Text label = Add (name).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void Load (int index) {
		scene = index;
		if (index == 0) {
			GameObject audio = Add ("Audio");
			SoundsController sounds = audio.AddComponent<SoundsController> ();
			sounds.shoot = Add ("shoot", true, audio).AddComponent<AudioSource> ();
			sounds.whaleDie = Add ("whaleDie", true, audio).AddComponent<AudioSource> ();
			return;
		}
		if (index == 1) {
			// Every GameObject field is an object of that name; a gun's price shows with its gun.
			UiController ui = Add ("UI").AddComponent<UiController> ();
			string[] hidden = { "Map2", "Map3", "Gun2", "Gun3", "Gun4", "moneyForMap2", "moneyForMap3" };
			foreach (FieldInfo field in typeof (UiController).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
				field.SetValue (ui, Add (field.Name, !hidden.Contains (field.Name)));
			ui.Gun2Money.transform.parent = ui.Gun2.transform;
			ui.Gun3Money.transform.parent = ui.Gun3.transform;
			ui.Gun4Money.transform.parent = ui.Gun4.transform;
			ui.money = Label ("money", "");
		} else {
			GameObject camera = Add ("Main Camera");
			camera.AddComponent<Camera> ();
			GameController game = camera.AddComponent<GameController> ();
			game.ScoreText = Label ("ScoreText", "Score: 0");
			game.MoneyText = Label ("MoneyText", "Money: 0");
			// The whales wait off screen until their first respawn.
			game.Whales = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				game.Whales[i] = Add ("Whale" + (i + 1));
				game.Whales[i].transform.position = new Vector3 (20, i, -1);
				Whale whale = game.Whales[i].AddComponent<Whale> ();
				whale.hpBar = Add ("hpBar" + (i + 1), true, game.Whales[i]);
				whale.hpBar.AddComponent<Image> ();
			}
			GameObject golden = Add ("GoldenWhale");
			golden.transform.position = new Vector3 (0, 10, -9);
			golden.AddComponent<GoldenWhale> ().Menu = Add ("Menu", false);
		}
		Add ("ADMOB").AddComponent<admobdemo> ();
	}
}
