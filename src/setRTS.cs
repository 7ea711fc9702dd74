/*
 * Sets this light's shadows from the RTS preference: 0 or unset gives hard shadows, and any other
 * value turns shadows off.
 */
using UnityEngine;

public class setRTS : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Light light = GetComponent<Light>();

        if(PlayerPrefs.GetInt("RTS",0)==0)
        {
            light.shadows=LightShadows.Hard;
        }
        else
        {
            light.shadows = LightShadows.None;
        }
	}
	
	
}
