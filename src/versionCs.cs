using UnityEngine;

/// <summary>
/// Holds the game's car lists. The first one made is kept across scenes, so a level reaches the
/// lists the main menu was given.
/// </summary>
public class versionCs : MonoBehaviour {

	public GameObject[] cars;
	public GameObject[] Carage;
	public string[] carName;

	static versionCs instance;

	public static versionCs Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(versionCs)) as versionCs;
			}
			return instance;
		}
	}

	void Awake () {
		if (Instance != this) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}
}
