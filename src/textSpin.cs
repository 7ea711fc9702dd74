using UnityEngine;

public class textSpin : MonoBehaviour {

	public GameObject [] cars;

void Awake () {
	// Copies cars[1] under the scene object named "Garage", which must exist.
	GameObject carPos=  (GameObject) Instantiate (cars[1] );
	GameObject myG = GameObject.Find ("Garage" );
	carPos.transform.parent = myG.transform;
	carPos.SetActive (true);
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

}
