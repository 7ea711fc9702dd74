/*
 * On click, finds the object named targetName and sends it the message named in function.
 */
using UnityEngine;

public class inplayButtons : MonoBehaviour {

    public string targetName;
    public string function;
    private GameObject target;

    void OnClick()
    {
        target = GameObject.Find(targetName);
        target.SendMessage(function);
    
    }
}
