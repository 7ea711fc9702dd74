/*
 * Drives the main menu scene. At startup it restores the sound choice and unlocks themes from
 * saved progress. It then animates the settings, level-select and garage panels with alpha and
 * position tweens, and handles car browsing, equipping and quick start. Progress, settings and the
 * equipped car all live in PlayerPrefs, so the same keys tie this script to the game scenes and to
 * the settings script. Start fills carNames and cars from the versionCs singleton before any
 * garage handler indexes them. The garage keeps one displayed car object in firstCarPosition,
 * which each open or arrow click destroys and replaces with a new instance of cars[index].
 */
using UnityEngine;
using appnext;

public class mainmenu : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs key prefix joined with a car index, so car 3 reads "MYCAR3"; the garage shows
	/// the buy button for cars 1 to 4 while that value is under 20.
	/// </summary>
	public const string MyCar= "MYCAR";
	/// <summary>
	/// PlayerPrefs key holding the equipped car's index; read into carID in Awake and written by
	/// Click_btn_equip.
	/// </summary>
	public const string Car_Tag= "CAR_TAG";
	
	#region Singleton class: mainmenu
	/// <summary>
	/// Assigned in every Awake, so it points to the most recently woken menu.
	/// </summary>
	public static mainmenu	instance=null;
	public static mainmenu	Instance { 
		get { 
			return instance;
		} 
	}
	#endregion
	
	// Use this for initialization
	void Awake () {
		instance = this;
		
		// The popup's list order is the stored value: "SFX" is an index into items, written by
		// Click_SFX, and defaults to the first item.
		uiPop = sfx.GetComponent<UIPopupList>();
		uiPop.value = uiPop.items[PlayerPrefs.GetInt("SFX",0)];	
		
		// This runs before T1 and 1_1 are written below, so on a first launch checkThms sees T1 as
		// 0 and counts no theme 1 levels.
		checkThms();
		
		// Removes an object named DontDestroySound if one is present when the menu loads.
		if(GameObject.Find("DontDestroySound")!=null){
			Destroy(GameObject.Find("DontDestroySound"));	
		}
		
		// Theme 1 and its first level are marked unlocked on every menu load.
		PlayerPrefs.SetInt("T1",1);
		PlayerPrefs.SetInt("1_1",1);

		// Looked up by name once here; ClickFastStart needs this object to carry a loadingCode
		// component.
		LOADER=GameObject.Find("LOADER");
		// carID is static, so the equipped index read here stays reachable from other scripts
		// after scene changes.
		carID=PlayerPrefs.GetInt(Car_Tag,0);
	}
	#region Panels
	[Header("GUi panels")]
	public GameObject settingPanel;
	public GameObject levelSelectPanel;
	#endregion
	[Header("Theme Panels")]
	GameObject LOADER;
	Interstitial interstitial;
	FullscreenVideo video;
	public GameObject[] star2;
	public GameObject sfx;
	UIPopupList uiPop;
	public UILabel carName;
	/// <summary>
	/// Filled in Start from versionCs and indexed with the same value as cars, so it needs at least
	/// as many entries.
	/// </summary>
	string[] carNames;
	public GameObject pan_showCar,btn_levelR,btn_levelL;
	/// <summary>
	/// Index of the level page shown in levelNumerPanel; star2 is indexed with the same value, so
	/// it needs one indicator per page.
	/// </summary>
	int levelPanelID=0;
	public GameObject[] levelNumerPanel; 
	public GameObject bg,pan_first;
	public GameObject suo;
	/// <summary>
	/// Running total for CheckLevel; that method never resets it, so each call adds to the previous
	/// count.
	/// </summary>
	int num;
	public GameObject btn_qd,btn_equip,btn_buy;
	/// <summary>
	/// Unlocks themes 2 to 7 from a cumulative count of set level keys. For each unlocked theme n
	/// it counts keys "n_1" to "n_71" equal to 1 and adds them to num. It then compares the running
	/// total against a rising threshold: over 64 unlocks T2, over 129 T3, over 184 T4, over 239 T5,
	/// over 299 T6 and over 359 T7. Unlocking sets Tn, its first level "n_1" and EVENT_Tn. Example:
	/// 65 set keys in theme 1 give num 65, so T2 and 2_1 are set, and theme 2's loop then counts
	/// 2_1, making 66.
	/// </summary>
	void checkThms(){
		// Local counter, separate from the num field used by CheckLevel.
		int num=0;
		if (PlayerPrefs.GetInt("T1",0) == 1) {
			// j runs from 1 to 71 inclusive, because the loop stops when j reaches 72.
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("1_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>64) {			
			PlayerPrefs.SetInt("T2",1);
			PlayerPrefs.SetInt("2_1",1);
			// EVENT flags are only raised from 0 to 1 here; this method never lowers them.
			if (PlayerPrefs.GetInt("EVENT_T2",0)==0) {
				PlayerPrefs.SetInt("EVENT_T2",1);
			}
		}

		
		// A theme unlocked just above already counts in this same pass, so one call can unlock
		// several themes in a row.
		if (PlayerPrefs.GetInt("T2",0) == 1) {
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("2_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>129) {			
			PlayerPrefs.SetInt("T3",1);
			PlayerPrefs.SetInt("3_1",1);
			if (PlayerPrefs.GetInt("EVENT_T3",0)==0) {
				PlayerPrefs.SetInt("EVENT_T3",1);
			}
		}

		if (PlayerPrefs.GetInt("T3",0) == 1) {
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("3_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>184) {			
			PlayerPrefs.SetInt("T4",1);
			PlayerPrefs.SetInt("4_1",1);
			if (PlayerPrefs.GetInt("EVENT_T4",0)==0) {
				PlayerPrefs.SetInt("EVENT_T4",1);
			}
		}
		
		if (PlayerPrefs.GetInt("T4",0) == 1) {
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("4_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>239) {			
			PlayerPrefs.SetInt("T5",1);
			PlayerPrefs.SetInt("5_1",1);
			if (PlayerPrefs.GetInt("EVENT_T5",0)==0) {
				PlayerPrefs.SetInt("EVENT_T5",1);
			}
		}
		
		if (PlayerPrefs.GetInt("T5",0) == 1) {
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("5_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>299) {			
			PlayerPrefs.SetInt("T6",1);
			PlayerPrefs.SetInt("6_1",1);
			if (PlayerPrefs.GetInt("EVENT_T6",0)==0) {
				PlayerPrefs.SetInt("EVENT_T6",1);
			}
		}
		
		if (PlayerPrefs.GetInt("T6",0) == 1) {
			for (int j=1; j!=72; j++) {
				if (PlayerPrefs.GetInt("6_"+j,0)==1) {
					num++;
				}
			}
		}
		if (num>359) {			
			PlayerPrefs.SetInt("T7",1);
			PlayerPrefs.SetInt("7_1",1);
			if (PlayerPrefs.GetInt("EVENT_T7",0)==0) {
				PlayerPrefs.SetInt("EVENT_T7",1);
			}
		}
		
	}
	public void clicExit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Pages the level select one step right. The current page gets its fade-out and its slide to
	/// x=-1000 started and is then deactivated. levelPanelID then increases, and the next page is
	/// activated and slid in from x=1000 with a 0.3 s fade. It expects levelPanelID to be below the
	/// last index; the right button is hidden on the last page, so it cannot be pressed there.
	/// </summary>
	public void btn_Click_LevelR(){
		btn_levelL.SetActive(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().from=1;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().to=0;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().Play(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().from=new Vector3(0f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().to=new Vector3(-1000f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().Play(true);
		levelNumerPanel[levelPanelID].SetActive(false);
		levelPanelID+=1;
		// With 3 pages, moving from page 1 to page 2 reaches Length-1 and hides the right arrow;
		// any other page keeps it shown.
		if(levelPanelID==levelNumerPanel.Length-1){
			btn_levelR.SetActive(false);
		}else{
			btn_levelR.SetActive(true);
		}
		// Every indicator is reset, then only the current page's indicator gets the other sprite.
		for (int j=0;j<star2.Length;j++){
			star2[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		star2[levelPanelID].GetComponent<UISprite>().spriteName="baidian";
		
		
		levelNumerPanel[levelPanelID].SetActive(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().from=0;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().to=1;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().Play(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().from=new Vector3(1000f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().to=new Vector3(0f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().Play(true);
		
	}
	
	/// <summary>
	/// Mirror of btn_Click_LevelR stepping left: the page slides out to x=1000 and the previous one
	/// comes in from x=-1000. It expects levelPanelID above 0, and the left arrow is hidden once
	/// page 0 is reached.
	/// </summary>
	public void btn_Click_LevelL(){
		btn_levelR.SetActive(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().from=1;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().to=0;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().Play(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().from=new Vector3(0f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().to=new Vector3(1000f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().Play(true);
		levelNumerPanel[levelPanelID].SetActive(false);
		levelPanelID-=1;
		if(levelPanelID==0){
			btn_levelL.SetActive(false);
		}else{
			btn_levelL.SetActive(true);
		}
		for (int j=0;j<star2.Length;j++){
			star2[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		star2[levelPanelID].GetComponent<UISprite>().spriteName="baidian";
		
		
		levelNumerPanel[levelPanelID].SetActive(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().from=0;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().to=1;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenAlpha>().Play(true);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().from=new Vector3(-1000f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().to=new Vector3(0f,0f,0f);
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().duration=0.3f;
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().ResetToBeginning();
		levelNumerPanel[levelPanelID].GetComponent<TweenPosition>().Play(true);
		
	}

	/// <summary>
	/// Stores the position of the popup's current value within items as "SFX", which Awake turns
	/// back into a value. The first matching item wins; if no item equals the value, nothing is
	/// written.
	/// </summary>
	public void Click_SFX(){
		for (int j=0;j!=uiPop.items.Count;j++){
			if (uiPop.items[j]==uiPop.value){
				PlayerPrefs.SetInt("SFX",j);
				return;
			}
		}
	}
	
	public void Click_CloseInfo(){
	}
	
	/// <summary>
	/// Called by Invoke 0.4 s after the level-select fade starts, once the 0.3 s tween has ended;
	/// the name string in Invoke must match this method.
	/// </summary>
	void InvokeCloseLevels(){
		levelSelectPanel.SetActive(false);
	}

	/// <summary>
	/// Car prefabs from versionCs, filled in Start; the arrow handlers wrap index within this
	/// array's length.
	/// </summary>
	GameObject[] cars;
	/// <summary>
	/// Equips the car being browsed. index becomes carID and is saved under Car_Tag, and the equip
	/// button is greyed, relabelled and disabled while this car stays shown.
	/// </summary>
	public void Click_btn_equip(){
		carID=index;
		PlayerPrefs.SetInt(Car_Tag,carID);
		btn_equip.GetComponent<UISprite>().spriteName="hui";
		// btn_equip must have a child named "label" carrying a UILabel.
		btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIPED";
		btn_equip.GetComponent<UIButton>().isEnabled=false;
	}
	
	/// <summary>
	/// The car object currently shown in the garage; it is replaced on every browse, so a reference
	/// taken to it goes stale on the next click.
	/// </summary>
	public GameObject firstCarPosition;
	/// <summary>
	/// Shows the next car, wrapping from the last to the first, then moves the indicator, picks buy
	/// or equip for that car, and updates the name label.
	/// </summary>
	public void Click_btn_Right(){
		
		// Layer, active state, parent and local pose are copied before the old car is destroyed,
		// so the new instance takes its place with the same settings.
		int layer= firstCarPosition.layer;
		bool active=firstCarPosition.activeSelf;
		Vector3 pos=firstCarPosition.transform.localPosition;
		Vector3 rot=firstCarPosition.transform.localEulerAngles;
		Transform parent= firstCarPosition.transform.parent;
		Destroy(firstCarPosition.gameObject);
		
		
		// Wraps to 0 past the last car: with 5 cars, index 4 becomes 5 and then 0.
		index++;
		if (index>cars.Length-1){
			index=0;
		}
		GameObject shownCar= Instantiate(cars[index])as GameObject;
		shownCar.layer=layer;
		shownCar.SetActive(active);
		// Parenting comes before the local position and rotation are set, so those values apply
		// relative to the copied parent.
		shownCar.transform.parent=parent;
		shownCar.transform.localPosition=pos;
		shownCar.transform.localEulerAngles=rot;
		firstCarPosition=shownCar;

		
		// stars is indexed with the car index, so it needs at least cars.Length entries.
		for (int j=0;j<stars.Length;j++){
			stars[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		stars[index].GetComponent<UISprite>().spriteName="baidian";	
		
		// Cars 1 to 4 show the buy button until their MYCAR value reaches 20; car 0 and any index
		// above 4 always take the equip branch. Example: MYCAR2 at 19 shows buy for car 2, and at
		// 20 shows equip.
		if(index==1&&PlayerPrefs.GetInt(MyCar+1,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		}else if(index==2&&PlayerPrefs.GetInt(MyCar+2,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		}else if (index==3&&PlayerPrefs.GetInt(MyCar+3,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		} else if (index==4&&PlayerPrefs.GetInt(MyCar+4,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		} else {
			btn_buy.SetActive(false);
			btn_equip.SetActive(true);




			// The equip button is enabled only when the shown car is not the equipped one;
			// otherwise it is greyed and disabled.
			if (carID!=index){
				btn_equip.GetComponent<UISprite>().spriteName="lan chnag";
				btn_equip.GetComponent<UIButton>().normalSprite="lan chnag";
				btn_equip.GetComponent<UIButton>().hoverSprite="lan chnag";
				btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIP";
				btn_equip.GetComponent<UIButton>().isEnabled=true;	
			}else{
				btn_equip.GetComponent<UISprite>().spriteName="hui";
				btn_equip.GetComponent<UIButton>().normalSprite="hui";
				btn_equip.GetComponent<UIButton>().hoverSprite="hui";
				btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIPED";
				btn_equip.GetComponent<UIButton>().isEnabled=false;
			}
		}

		carName.text=carNames[index];
	}
	
	/// <summary>
	/// Mirror of Click_btn_Right stepping backwards, with the same buy and equip rules.
	/// </summary>
	public void Click_btn_left(){
		int layer= firstCarPosition.layer;
		bool active=firstCarPosition.activeSelf;
		Vector3 pos=firstCarPosition.transform.localPosition;
		Vector3 rot=firstCarPosition.transform.localEulerAngles;
		Transform parent= firstCarPosition.transform.parent;
		Destroy(firstCarPosition.gameObject);
		
		
		index--;
		// With 5 cars, index 0 becomes -1 and then 4.
		if (index<0){
			index=cars.Length-1;
		}
		GameObject shownCar= Instantiate(cars[index])as GameObject;
		shownCar.layer=layer;
		shownCar.SetActive(active);
		shownCar.transform.parent=parent;
		shownCar.transform.localPosition=pos;
		shownCar.transform.localEulerAngles=rot;
		firstCarPosition=shownCar;
		
		
		for (int j=0;j<stars.Length;j++){
			stars[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		stars[index].GetComponent<UISprite>().spriteName="baidian";
		
		if(index==1&&PlayerPrefs.GetInt(MyCar+1,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		}else if(index==2&&PlayerPrefs.GetInt(MyCar+2,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		}else if (index==3&&PlayerPrefs.GetInt(MyCar+3,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		} else if (index==4&&PlayerPrefs.GetInt(MyCar+4,0)<20){
			btn_buy.SetActive(true);
			btn_equip.SetActive(false);
		} else {
			btn_buy.SetActive(false);
			btn_equip.SetActive(true);
			
			
			
			
			if (carID!=index){
				btn_equip.GetComponent<UISprite>().spriteName="lan chnag";
				btn_equip.GetComponent<UIButton>().normalSprite="lan chnag";
				btn_equip.GetComponent<UIButton>().hoverSprite="lan chnag";
				btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIP";
				btn_equip.GetComponent<UIButton>().isEnabled=true;	
			}else{
				btn_equip.GetComponent<UISprite>().spriteName="hui";
				btn_equip.GetComponent<UIButton>().normalSprite="hui";
				btn_equip.GetComponent<UIButton>().hoverSprite="hui";
				btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIPED";
				btn_equip.GetComponent<UIButton>().isEnabled=false;
			}
			
			
		}
		
		carName.text=carNames[index];
		
	}
	
	/// <summary>
	/// For themes 1 to 6, counts the unbroken run of set keys from "i_1" up to "i_70" and adds it
	/// to the num field. Each theme stops at its first key not equal to 1. Example: 1_1 to 1_5 set
	/// and 1_6 unset add 5 for theme 1, even if 1_7 is set.
	/// </summary>
	void CheckLevel(){
		for (int i=1; i!=7;i++){
			for (int j=1; j!=71; j++) {
				if (PlayerPrefs.GetInt(i+"_"+j,0)==1) {
					num++;
				}else{
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the current level page at once and fades the level select out over 0.3 s.
	/// InvokeCloseLevels deactivates it 0.4 s later, while the first panel is shown immediately.
	/// </summary>
	public void Click_CloseLevelSelect(){
		levelNumerPanel[levelPanelID].SetActive(false);
		levelSelectPanel.GetComponent<TweenAlpha>().from=1;
		levelSelectPanel.GetComponent<TweenAlpha>().to=0;
		levelSelectPanel.GetComponent<TweenAlpha>().duration=0.3f;
		levelSelectPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		levelSelectPanel.GetComponent<TweenAlpha>().Play(true);
		
		Invoke("InvokeCloseLevels",0.4f);
		pan_first.SetActive(true);
	}
	
	/// <summary>
	/// Closes the garage without a tween, hiding the shown car object along with the panels and
	/// bringing bg back.
	/// </summary>
	public void Click_CloseCarage(){
		pan_selectCar.SetActive(false);
		pan_first.SetActive(true);
		firstCarPosition.SetActive(false);
		pan_showCar.SetActive(false);
		bg.SetActive(true);
	}
	
	/// <summary>
	/// Fades the settings panel out over 0.3 s and leaves deactivation to InvokeCloseSetting 0.4 s
	/// later.
	/// </summary>
	public void Click_CloseSetting(){
		settingPanel.GetComponent<TweenAlpha>().from=1;
		settingPanel.GetComponent<TweenAlpha>().to=0;
		settingPanel.GetComponent<TweenAlpha>().duration=0.3f;
		settingPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		settingPanel.GetComponent<TweenAlpha>().Play(true);
		Invoke("InvokeCloseSetting",0.4f);
	}
	void InvokeCloseSetting(){
		settingPanel.SetActive(false);
	}
	
	/// <summary>
	/// Opens the garage at car 0 whichever car is equipped. The shown car is replaced by a new
	/// instance of cars[0], and the equip button is greyed only when carID is 0. Buy, suo and
	/// btn_qd are hidden, matching the arrow handlers, which never offer buy for car 0.
	/// </summary>
	public void Click_OpenCarage(){
		// Must be active before its state is read below; otherwise the new car would be
		// instantiated inactive.
		if (!firstCarPosition.activeSelf) {
			firstCarPosition.SetActive(true);
		}
		index=0;
		pan_selectCar.GetComponent<TweenAlpha>().from=0;
		pan_selectCar.GetComponent<TweenAlpha>().to=1;
		pan_selectCar.GetComponent<TweenAlpha>().duration=0.3f;
		pan_selectCar.GetComponent<TweenAlpha>().ResetToBeginning();
		pan_selectCar.GetComponent<TweenAlpha>().Play(true);
		pan_selectCar.SetActive(true);
		pan_first.SetActive(false);
		pan_showCar.SetActive(true);
		bg.SetActive(false);
		
		

		btn_equip.SetActive(true);
		btn_qd.SetActive(false);
		suo.SetActive(false);
		btn_buy.SetActive(false);
		
		
		int layer= firstCarPosition.layer;
		bool active=firstCarPosition.activeSelf;
		Vector3 pos=firstCarPosition.transform.localPosition;
		Vector3 rot=firstCarPosition.transform.localEulerAngles;
		Transform parent= firstCarPosition.transform.parent;
		Destroy(firstCarPosition.gameObject);
		
		
		GameObject shownCar= Instantiate(cars[index])as GameObject;
		shownCar.layer=layer;
		shownCar.SetActive(active);
		shownCar.transform.parent=parent;
		shownCar.transform.localPosition=pos;
		shownCar.transform.localEulerAngles=rot;
		firstCarPosition=shownCar;






		// index is 0 here, so comparing carID with 0 decides whether the first car is the equipped
		// one.
		if (carID==0) {
			btn_equip.GetComponent<UISprite>().spriteName="hui";
			btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIPED";
			btn_equip.GetComponent<UIButton>().isEnabled=false;
		}else{
			btn_equip.GetComponent<UISprite>().spriteName="lan chnag";
			btn_equip.transform.FindChild("label").transform.GetComponent<UILabel>().text="EQUIP";
			btn_equip.GetComponent<UIButton>().isEnabled=true;
		}
		
		for (int j=0;j<stars.Length;j++){
			stars[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		stars[index].GetComponent<UISprite>().spriteName="baidian";
		
		carName.text=carNames[index];
		
		
	}
	
	/// <summary>
	/// Car shown in the garage; set to 0 on open and kept within 0 to cars.Length-1 by the arrow
	/// handlers.
	/// </summary>
	public int index;
	public GameObject[] stars;
	public GameObject pan_selectCar;
	/// <summary>
	/// Static, so one value is shared by all instances; persisted under Car_Tag.
	/// </summary>
	public static int carID;
	
	public void Click_OpenInfo(){
		
	}
	
	/// <summary>
	/// Shows an interstitial through the SDK singleton, then fades the settings panel in from alpha
	/// 0.
	/// </summary>
	public void Click_OpenSetting(){
		CytarenSdk.Instance.ShowInterstitial();
		
		settingPanel.GetComponent<TweenAlpha>().from=0;
		settingPanel.GetComponent<TweenAlpha>().to=1;
		settingPanel.GetComponent<TweenAlpha>().duration=0.3f;
		settingPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		settingPanel.GetComponent<TweenAlpha>().Play(true);
		settingPanel.SetActive(true);
	}
	
	/// <summary>
	/// Opens level select at page 0, fading it in and sliding page 0 from x=1000 to 0 with the left
	/// arrow hidden and the right arrow shown. levelPanelID is reset so the paging methods start
	/// from page 0.
	/// </summary>
	public void Click_Thm(int index){
		levelPanelID=0;
		levelSelectPanel.GetComponent<TweenAlpha>().from=0;
		levelSelectPanel.GetComponent<TweenAlpha>().to=1;
		levelSelectPanel.GetComponent<TweenAlpha>().duration=0.3f;
		levelSelectPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		levelSelectPanel.GetComponent<TweenAlpha>().Play(true);
		levelSelectPanel.SetActive(true);
		levelNumerPanel[0].SetActive(true);
		
		
		levelNumerPanel[0].GetComponent<TweenAlpha>().from=0;
		levelNumerPanel[0].GetComponent<TweenAlpha>().to=1;
		levelNumerPanel[0].GetComponent<TweenAlpha>().duration=0.3f;
		levelNumerPanel[0].GetComponent<TweenAlpha>().ResetToBeginning();
		levelNumerPanel[0].GetComponent<TweenAlpha>().Play(true);
		levelNumerPanel[0].GetComponent<TweenPosition>().from=new Vector3(1000f,0f,0f);
		levelNumerPanel[0].GetComponent<TweenPosition>().to=new Vector3(0f,0f,0f);
		levelNumerPanel[0].GetComponent<TweenPosition>().duration=0.3f;
		levelNumerPanel[0].GetComponent<TweenPosition>().ResetToBeginning();
		levelNumerPanel[0].GetComponent<TweenPosition>().Play(true);
		btn_levelL.SetActive(false);
		btn_levelR.SetActive(true);
		pan_first.SetActive(false);
		for (int j=0;j<star2.Length;j++){
			star2[j].GetComponent<UISprite>().spriteName="hui dian";
		}
		star2[levelPanelID].GetComponent<UISprite>().spriteName="baidian";
	}
	public void clickExbutton(){
		Application.OpenURL("market://details?id=com.obsaren.cardriver3");
	}
	/// <summary>
	/// Starts the stored theme and level straight away; ATM and ALV default to 1. The scene name
	/// pads the level to two digits, so theme 2 level 7 opens "T2_L07". levelButton.theLevel
	/// receives the level number before the scene request.
	/// </summary>
	public void ClickFastStart(){
		int theme=PlayerPrefs.GetInt("ATM",1);
		int level=PlayerPrefs.GetInt("ALV",1);
		levelButton.theLevel=level;
		LOADER.GetComponent<loadingCode>().openLevel("T"+theme+"_L"+level.ToString("00"));
	}
	public void clickMoreGame(){
		
	}
	/// <summary>
	/// Fills carNames and cars from versionCs; the garage handlers index both arrays.
	/// </summary>
	void Start(){		
		carNames=versionCs.Instance.carName;
		cars=versionCs.Instance.Carage;
		
		// Runs once per install, because SETLANGUAGE is set to 1 first. Eight system languages map
		// to themselves, and any other falls back to English.
		if (PlayerPrefs.GetInt("SETLANGUAGE",0)==0){
			PlayerPrefs.SetInt("SETLANGUAGE",1);
			if (Application.systemLanguage==SystemLanguage.Turkish){
				Localization.language=SystemLanguage.Turkish.ToString();
			}else if (Application.systemLanguage==SystemLanguage.English){
				Localization.language=SystemLanguage.English.ToString();
			}else if (Application.systemLanguage==SystemLanguage.Portuguese){
				Localization.language=SystemLanguage.Portuguese.ToString();
			}else if (Application.systemLanguage==SystemLanguage.Russian){
				Localization.language=SystemLanguage.Russian.ToString();
			}else if (Application.systemLanguage==SystemLanguage.Spanish){
				Localization.language=SystemLanguage.Spanish.ToString();
			}else if (Application.systemLanguage==SystemLanguage.French){
				Localization.language=SystemLanguage.French.ToString();
			}else if (Application.systemLanguage==SystemLanguage.Italian){
				Localization.language=SystemLanguage.Italian.ToString();
			}else if (Application.systemLanguage==SystemLanguage.German){
				Localization.language=SystemLanguage.German.ToString();
			}else {
				Localization.language=SystemLanguage.English.ToString();
			}
		}
		// Also first launch only: RTS becomes 0 when the screen is at least 1200 pixels wide, else
		// 1; width 1280 gives 0 and width 1080 gives 1.
		if (PlayerPrefs.GetInt("FIRST_SHADOW",0)==0){
			PlayerPrefs.SetInt("FIRST_SHADOW",1);
			if (Screen.width>=1200){
				PlayerPrefs.SetInt("RTS",0);
			}else{
				PlayerPrefs.SetInt("RTS",1);
			}
		}
	}
}
