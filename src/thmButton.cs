/*
 * Theme button gated by an unlock flag stored as T plus thmIndex, for example T3. When the flag is
 * 1, a click saves ATM and forwards to the menu; otherwise a click does nothing. lookObj is shown
 * while the theme is locked. unlockTHM sets the flag, also sets a key such as 3_1, and refreshes
 * lookObj.
 */
using UnityEngine;

public class thmButton : MonoBehaviour
{

    public int thmIndex;
    public mainmenu menuItem;
    public GameObject lookObj;
    public string purchasesID;

    public void OnClick()
    {
        if (PlayerPrefs.GetInt("T" + thmIndex.ToString(), 0) == 1)
        {
            PlayerPrefs.SetInt("ATM", thmIndex);
            menuItem.Click_Thm(thmIndex);
        }
        else
        {
           
        }
    }

	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("T" + thmIndex.ToString(), 0) == 1)
        {
            lookObj.SetActive(false);
        }
        else
        {
            lookObj.SetActive(true);
        }
	}
	


    public void unlockTHM()
    {

        PlayerPrefs.SetInt("T" + thmIndex.ToString(), 1);


        PlayerPrefs.SetInt(thmIndex.ToString()+"_1", 1);


        if (PlayerPrefs.GetInt("T" + thmIndex.ToString(), 0) == 1)
        {
            lookObj.SetActive(false);
        }
        else
        {
            lookObj.SetActive(true);
        }

    }

}
