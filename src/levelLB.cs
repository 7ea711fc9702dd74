using UnityEngine;

public class levelLB : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GetComponent<UILabel>().text = "Level " + PlayerPrefs.GetInt("ALV", 1).ToString("00");
	}
	
}
