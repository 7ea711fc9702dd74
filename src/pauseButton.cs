/*
 * On click, finds the object named LevelManager and sends it ClickPause.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour
{

    private GameObject LevelManager;
    void OnClick()
    {
        LevelManager = GameObject.Find("LevelManager");
        LevelManager.SendMessage("ClickPause");
    }

}
