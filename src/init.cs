using UnityEngine;

public class init : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Builds the level at Awake from Resources paths under levelButton.theLevel, then loads T1 and
	/// cevre.
	/// </summary>
	void Awake(){
		GameObject pos = (GameObject) Instantiate(Resources.Load(levelButton.theLevel+"/carPosition"));
		if (pos != null){
			Instantiate(versionCs.Instance.cars[mainmenu.carID], pos.transform.position, pos.transform.rotation);
			Instantiate(Resources.Load("T1"));
			Instantiate(Resources.Load("cevre"));
			Instantiate(Resources.Load(levelButton.theLevel+"/level"));

		}
	}
}
