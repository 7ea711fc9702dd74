/*
 * Shows the skips left from ESCAPE, which defaults to 30, as (30/n); with 12 stored the label
 * reads (30/12). At zero or below it greys the sprite and disables the collider so clicks stop.
 */
using UnityEngine;

public class skipbutton : MonoBehaviour {

    public UILabel skipcount;

	// Use this for initialization
	void Start ()
    {
        int count=PlayerPrefs.GetInt("ESCAPE", 30);
        if (count <= 0)
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UISprite>().alpha = 0.5f;
            GetComponent<UISprite>().color = Color.gray;
            skipcount.text = "(30/0)";
        }
        else 
        {
            skipcount.text = "(30/"+count.ToString()+")";
        }

	}
	
	
}
