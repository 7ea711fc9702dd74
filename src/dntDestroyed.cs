using UnityEngine;

public class dntDestroyed : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
}
