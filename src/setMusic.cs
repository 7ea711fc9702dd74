/*
 * Keeps a music on/off popup in step with the MUSIC preference and notifies a target object when
 * it changes. Awake restores the saved item, using the first item when nothing is stored.
 * ChangeCombobox saves the chosen index. When targetName is set, it also sends functionON for the
 * first item or functionOFF for any other item to the object found by that name.
 */
using UnityEngine;

public class setMusic : MonoBehaviour {

    public string targetName;
    public string functionON;
    public string functionOFF;

    UIPopupList popupList;
    GameObject target;




    void Awake()
    {
        if (targetName != string.Empty)
        {
            target = GameObject.Find(targetName);
        }

        popupList = GetComponent<UIPopupList>();

        popupList.value = popupList.items[PlayerPrefs.GetInt("MUSIC", 0)];
    }

    public void ChangeCombobox()
    {
        for (int i = 0; i != popupList.items.Count; ++i)
        {
            if (popupList.items[i] == popupList.value)
            {

                PlayerPrefs.SetInt("MUSIC", i);

                if (targetName != string.Empty)
                {
                    if (i == 0)
                    {
                        target.SendMessage(functionON);
                    }
                    else
                    {
                        target.SendMessage(functionOFF);

                    }
                }

                break;
            }
        }
    }

}
