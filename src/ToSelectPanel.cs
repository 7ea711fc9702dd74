/*
 * Button handler that stores its index under the ATM preference and forwards that index to the
 * menu's Click_Thm.
 */
using UnityEngine;

public class ToSelectPanel : MonoBehaviour
{
    public int index;
    public mainmenu menuItem;
    void Start()
    {

    }

    void Update()
    {


    }

    public void OnClick()
    {

        PlayerPrefs.SetInt("ATM", index);
        menuItem.Click_Thm(index);


    }
}
