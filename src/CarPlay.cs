/*
 * Relays the car's hits on "probe"-tagged objects to the level manager as crashes, and passes
 * entry into a "finish" trigger to both the manager and the car.
 */
using UnityEngine;

public class CarPlay : MonoBehaviour {
	//Utilities
	public levelControl LVC;
	public GameObject mainCam;

	public bool getSFX (){
		return LVC.sfxEn;
	}

	void invokeStart (){
		LVC = GameObject.Find ("LevelManager").GetComponent<levelControl> ();
	}

	void OnCollisionEnter (Collision collision){
		if (collision.gameObject.tag == "probe") {
				LVC._OnCrash (collision.gameObject);
		}
	}

	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "finish") {
			LVC._OnFinish ();
			GetComponent<car> ().onfinish ();
		}
	}

	void Start () {
		mainCam = GameObject.Find ("Main Camera");
		// LVC stays unset until this delayed lookup runs, 0.3 seconds after Start.
		Invoke ("invokeStart", .3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
