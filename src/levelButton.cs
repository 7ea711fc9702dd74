/*
 * Level-select button. Awake reads its level number from the object name and caches the
 * background's unlocked look, OnEnable locks or unlocks it from a saved per-theme key, and OnClick
 * records the choice and asks LOADER's loadingCode to open that level's scene.
 */
using UnityEngine;

public class levelButton : MonoBehaviour {

    
    /// <summary>
    /// Last chosen level, shared statically; levelControl reads and writes it for next and restart.
    /// </summary>
    public static int theLevel = 0;
    public int levelNo;
    public UILabel levelLB;
    public UISprite backColor;

    private bool enb;
    private GameObject LOADER;
    private Color32 orange;
    private string unlockedSprite;
    private int unlockedDepth;


    void Awake()
    {
        // The object name must be numeric, for example "7", or Convert throws; the label then
        // shows "07".
        levelNo = System.Convert.ToInt16(gameObject.name);
        levelLB.text = levelNo.ToString("00");

        for (int i = 0; i != gameObject.transform.childCount; i++)
        {
            if (gameObject.transform.GetChild(i).name == "Sprite")
            {
                backColor = gameObject.transform.GetChild(i).GetComponent<UISprite>();
                orange = backColor.color;
                unlockedSprite = backColor.spriteName;
                unlockedDepth = backColor.depth;
            }
        
        }
    
    }

     

    void OnClick()
    {
        if (enb)
        {
            theLevel = levelNo;

            PlayerPrefs.SetInt("ALV", levelNo);
            // Theme 2, level 5 gives "T2_L05".
            string levelID = "T" + PlayerPrefs.GetInt("ATM", 0).ToString() + "_L" + levelNo.ToString("00");

            LOADER.GetComponent<loadingCode>().openLevel(levelID);
        }
    }

    void OnEnable()
    {
        // The key is "<theme>_<level>", for example "2_5"; 0 or a missing key means locked.
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("ATM", 0).ToString() + "_" + levelNo.ToString(), 0) == 0)
        {

            enb = false;
            backColor.spriteName = "guanka2";
            backColor.depth = 2;
        }
        else
        {
            backColor.color = orange;
            backColor.spriteName = unlockedSprite;
            backColor.depth = unlockedDepth;
            enb = true;
        }



        
    }

	// Use this for initialization
	void Start () {
        LOADER = GameObject.Find("LOADER");
	}
}
