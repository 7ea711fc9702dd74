/*
 * On click, finds the object named LevelManager and sends it ClickSetting.
 */
using UnityEngine;

public class settingbutton : MonoBehaviour {

    private GameObject LevelManager;
    void OnClick()
    {
        LevelManager = GameObject.Find("LevelManager");
        LevelManager.SendMessage("ClickSetting");
    }

}
