/*
 * Button that passes its inspector colour to the settings screen's car colour setter.
 */
using UnityEngine;

public class setcolorBUtton : MonoBehaviour {


    public playsetting setting;
    public Color32 color;

    public void OnClick()
    {

        setting._SetCarColor(color);
    }

}
