using UnityEngine;

public class SoundsController : MonoBehaviour {
	public AudioSource shoot;
	public AudioSource whaleDie;

	// Use this for initialization
	void Awake () {
		// The sound object survives scene loads so one set of audio sources serves every scene.
		DontDestroyOnLoad (this.gameObject);

	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void shootWhale(){

		shoot.Play ();
	}

	public void dieWhale(){

		whaleDie.Play ();
	}
}
