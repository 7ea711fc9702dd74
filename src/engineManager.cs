using UnityEngine;

/// <summary>
/// Holds the engine AudioSource, which is assigned in the inspector.
/// </summary>
public class engineManager : MonoBehaviour {
	public AudioSource audioSource;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Awake()
	{
		if (PlayerPrefs.GetInt ("SFX", 0) == 0) {
		}
	}
}
