using UnityEngine;

public class setRTS : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Light Light = GetComponent<Light>();

        if(PlayerPrefs.GetInt("RTS",0)==0)
        {
            Light.shadows=LightShadows.Hard;
        }
        else
        {
            Light.shadows = LightShadows.None;
        }
	}
	
	
}
