/*
 * Settings screen that restores the quality, control style and control popups and the wheel size
 * highlight from PlayerPrefs. Each new choice is written back as an index into the popup's items.
 * Quality changes also reload scene 0, and Update keeps QualitySettings matched to the stored
 * QUALITY every frame.
 */
using UnityEngine;

public class mainsetting : MonoBehaviour {
	#region Wheel sprite sizes
	[Header("Direksiyon")]
	#endregion
	public UISprite big;
	public UISprite medium;
	public UISprite small;
	#region Quality Setting
	[Header("Quality Setting")]
	public UIPopupList qualityPopup;
	#endregion
	#region Controls
	[Header("Controls" )]
	public UIPopupList controlStyle;
	public UIPopupList controlSelect;
	#endregion
	/// <summary>
	/// Counts SelectQuality calls; the first two only increment it.
	/// </summary>
	private int onstartAA=0;
	// Use this for initialization
	void Awake() {
		int quality=PlayerPrefs.GetInt("QUALITY",0);
		qualityPopup.value=qualityPopup.items[quality];
		
		int index=PlayerPrefs.GetInt("ANCHOR",0);
		controlStyle.value=controlStyle.items[index];
		
		index=PlayerPrefs.GetInt("CONTROL",0);
		controlSelect.value=controlSelect.items[index];
		
		// WSIZE defaults to 2; values other than 1 to 3 leave every sprite's alpha unchanged.
		switch (PlayerPrefs.GetInt("WSIZE",2)){
		case 1: clickSize1();
			break;
		case 2: clickSize2();
			break;
		case 3: clickSize3();
			break;
		default:
			break;
		}
		
	}
	
	/// <summary>
	/// Each size button shows its sprite at full alpha and the others at half, and saves its number
	/// as WSIZE.
	/// </summary>
	public void clickSize1(){
		small.alpha=1f;
		medium.alpha=0.5f;
		big.alpha=0.5f;
		PlayerPrefs.SetInt("WSIZE",1);
	}
	
	public void clickSize2(){
		small.alpha=0.5f;
		medium.alpha=1f;
		big.alpha=0.5f;
		PlayerPrefs.SetInt("WSIZE",2);
	}
	
	public void clickSize3(){
		small.alpha=0.5f;
		medium.alpha=0.5f;
		big.alpha=1f;
		PlayerPrefs.SetInt("WSIZE",3);
	}	
	
	#region ControlSelect
	/// <summary>
	/// Saves the first index whose item equals the current value; nothing is written if none
	/// matches.
	/// </summary>
	public void SelectControlSelect(){
		for (int j=0;j!=controlSelect.items.Count;j++){
			if (controlSelect.items[j]==controlSelect.value){
				PlayerPrefs.SetInt("CONTROL",j);
				Debug.Log(controlSelect.value);
				return;
			}
		}
	}
	#endregion
	
	#region ControlStyle
	public void SelectControlStyle(){
		for (int j=0;j!=controlStyle.items.Count;j++){
			if (controlStyle.items[j]==controlStyle.value){
				PlayerPrefs.SetInt("ANCHOR",j);
				return;
			}
		}
	}
	#endregion
	
	
	
	#region Quality
	/// <summary>
	/// From the third call on, saves the chosen index as QUALITY; for indexes 0 to 2 it also sets
	/// AA_APPLY and reloads scene 0.
	/// </summary>
	public void SelectQuality(){
		if (onstartAA!=2){
			onstartAA++;
		}else{
			for (int j=0;j!=qualityPopup.items.Count;j++){
				if (qualityPopup.items[j]==qualityPopup.value){
					PlayerPrefs.SetInt("QUALITY",j);
					switch (j){
					case 0:
						PlayerPrefs.SetInt("AA_APPLY",1);
						Application.LoadLevel(0);
						break;
					case 1:
						PlayerPrefs.SetInt("AA_APPLY",1);
						Application.LoadLevel(0);
						break;
					case 2:
						PlayerPrefs.SetInt("AA_APPLY",1);
						Application.LoadLevel(0);
						break;
					}
					Debug.Log("QUALITY "+QualitySettings.GetQualityLevel());
					return;
				}
			}
		}
	}
	public void SelectRTS(){		
	}
	#endregion
	/// <summary>
	/// Reapplies the stored quality whenever the current level differs, including just after
	/// SelectQuality writes a new value.
	/// </summary>
	void Update () {
		int checkQuality=PlayerPrefs.GetInt("QUALITY",0);
		if (QualitySettings.GetQualityLevel()!=checkQuality){
			QualitySettings.SetQualityLevel(checkQuality);
		}
		
	}
}
