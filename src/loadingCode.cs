/*
 * Shows a loading backdrop, starts loading the named scene asynchronously, and copies the load's
 * progress onto a progress bar every frame. Any name containing "T1_L" loads the scene "T1_L01"
 * instead.
 */
using UnityEngine;

public class loadingCode : MonoBehaviour {

    public GameObject loaderBack;
    public UIProgressBar ldr;

    private float startCount = 0f;
    AsyncOperation async;
    bool isEn;

    public void openLevel(string lvName)
    {
        Debug.Log("LV " + lvName);

        loaderBack.SetActive(true);

        if (lvName.Contains("T1_L"))
        {
            async =  Application.LoadLevelAsync("T1_L01");
        }
        else
        {
            async = Application.LoadLevelAsync(lvName);
        }

        isEn = true;
    }

    void Update()
    {
        if (isEn)
        {
            ldr.value = async.progress;
        }
    }


}
