/*
 * Settings screen that loads saved choices into its controls and writes changes back to
 * PlayerPrefs. Awake binds the level manager and the car body material. Start then restores the
 * ANCHOR and CONTROL popup selections and the WSIZE size buttons. The size handlers highlight one
 * of three labels and sprites and store 1, 2 or 3. The popup handlers store the position of the
 * selected item, and _SetCarColor tints the material and saves its colour channels.
 */
using UnityEngine;

public class playsetting : MonoBehaviour
{

    [Header("Menu item")]
    public levelControl LevelManager;

    [Header("Car Body Material")]
    public Material carBody;
    [Header("Direksiyon items")]
    public UILabel small;
    public UILabel medium;
    public UILabel big;

    public UISprite smallSprite;
    public UISprite mediumSprite;
    public UISprite bigSprite;

    [Header("Comboboxes")]
    public UIPopupList controlStyle;            //left - right
    public UIPopupList controlSelect;           //steering - tilt - touch
    public UIPopupList sfx;                     //on - off
    public UIPopupList music;                   //sfx on - off




    /// <summary>
    /// Keys are the first four characters of the material name plus _R, _G or _B; a material named
    /// car1_body saves car1_R, car1_G and car1_B. A name shorter than four characters makes
    /// Substring throw before anything is saved.
    /// </summary>
    public void _SetCarColor(Color32 newColor)
    {
        string name = carBody.name;
        name = name.Substring(0, 4);

        carBody.SetColor("_Color", newColor);
        PlayerPrefs.SetInt(name + "_R", newColor.r);
        PlayerPrefs.SetInt(name + "_G", newColor.g);
        PlayerPrefs.SetInt(name + "_B", newColor.b);

    }



    void Awake()
    {
        LevelManager = GameObject.Find("LevelManager").GetComponent<levelControl>();
        // Replaces any material assigned in the inspector with the shared instance's carBody1.
        carBody = levelControl.Instance.carBody1;

    }








    /// <summary>
    /// The chosen size shows a yellow label and a sprite at full alpha; the other two are white at
    /// half alpha.
    /// </summary>
    public void clickSize1()
    {
        small.color = Color.yellow;
        medium.color= Color.white;
        big.color= Color.white;

        smallSprite.alpha = 1;
        mediumSprite.alpha = 0.5f;
        bigSprite.alpha = 0.5f;

        PlayerPrefs.SetInt("WSIZE",1);
    }

    public void clickSize2()
    {
        small.color = Color.white;
        medium.color = Color.yellow;
        big.color = Color.white;


        smallSprite.alpha = 0.5f;
        mediumSprite.alpha = 1;
        bigSprite.alpha = 0.5f;

        PlayerPrefs.SetInt("WSIZE", 2);

    }

    public void clickSize3()
    {
        small.color = Color.white;
        medium.color = Color.white;
        big.color = Color.yellow;

        smallSprite.alpha = 0.5f;
        mediumSprite.alpha = 0.5f;
        bigSprite.alpha = 1;

       PlayerPrefs.SetInt("WSIZE", 3);

    }


    public void SelectControlSelect()
    {
        // Stores the position of the first item equal to the current value; if no item matches,
        // the saved value stays unchanged.
        for (int i = 0; i != controlSelect.items.Count; ++i)
        {
            if (controlSelect.items[i] == controlSelect.value)
            {

                PlayerPrefs.SetInt("CONTROL", i);
                Debug.Log(controlSelect.value);

                break;
            }
        }
    }



    public void SelectControlStyle()
    {
        for (int i = 0; i != controlStyle.items.Count; ++i)
        {
            if (controlStyle.items[i] == controlStyle.value)
            {
                PlayerPrefs.SetInt("ANCHOR", i);
               
                break;
            }
        }


    }

    public void SelectMUSIC()
    {

    }

    public void SelectSFX()
    {

    }










	// Use this for initialization
	void Start ()
    {
        int index=PlayerPrefs.GetInt("ANCHOR", 0);

        // Saved indices are used directly, so a stored value beyond the popup's item count throws.
        controlStyle.value = controlStyle.items[index];

        index = PlayerPrefs.GetInt("CONTROL", 0);
        controlSelect.value = controlSelect.items[index];






         // The default of 2 picks the medium size. Values outside 1 to 3 match no case and leave
         // the buttons as authored.
         index = PlayerPrefs.GetInt("WSIZE", 2);
        switch (index)
        {
            case 1:
                clickSize1();
                break;

            case 2:
               clickSize2();
                break;

            case 3:
                 clickSize3();
                break;
        }

	}
	

}
