using UnityEngine;

public class textSpin : MonoBehaviour {

	public GameObject [] cars;

void Awake () {
	// Copies cars[1] under the scene object named "Garage", which must exist.
	GameObject garageCar=  (GameObject) Instantiate (cars[1] );
	GameObject garage = GameObject.Find ("Garage" );
	garageCar.transform.parent = garage.transform;
	garageCar.SetActive (true);
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

}
