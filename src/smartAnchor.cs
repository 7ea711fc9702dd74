/*
 * Each time the object is enabled, anchors it to the top-left or top-right according to ANCHOR,
 * the value playsetting saves from its control-style popup. The offset is 0.035 on the left and
 * -0.035 on the right.
 */
using UnityEngine;

public class smartAnchor : MonoBehaviour
{

    void OnEnable()
    {

        if (PlayerPrefs.GetInt("ANCHOR", 0) == 0)
        {
            GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
            GetComponent<UIAnchor>().relativeOffset.x = 0.035f;
            GetComponent<UIAnchor>().enabled = true;
        }

        else 
        {
            GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
            GetComponent<UIAnchor>().relativeOffset.x = -0.035f;
            GetComponent<UIAnchor>().enabled = true;
        }
    }
}
