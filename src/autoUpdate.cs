/*
 * Downloads a small text file when the scene starts and compares its leading number with
 * bundleVersion. If that number is larger, it shows messageBox with a message chosen by system
 * language. clickClose only hides the box; clickGo hides it and opens a store page.
 */
using UnityEngine;
using System.Collections;

public class autoUpdate : MonoBehaviour {
	
	public int bundleVersion;
	public GameObject messageBox;
	public UILabel messageLB;
	// Use this for initialization
	void Start () {
	StartCoroutine(CheckUpdate());
	}
	IEnumerator CheckUpdate(){
		WWW _www = new WWW("http://www.ixlavia.example/cd4/cd4_upd.txt");
		yield return _www;
		
		if(!string.IsNullOrEmpty(_www.error))
		{  
			yield break; }
		char[] separator = { ':'};
		
		string[] parse=_www.text.Split(separator);
		// The text is split on colons into a version, a default message and a Turkish message;
		// e.g. "7:A:B" with bundleVersion 6 shows A, or B on a Turkish system.
		int versionCode = System.Convert.ToInt32(parse[0]);
		if(bundleVersion>=versionCode)
		{
			yield break; }
		
		if(Application.systemLanguage == SystemLanguage.Turkish)
		{ messageLB.text=parse[2]; }
		else
		{ messageLB.text=parse[1]; }
		messageBox.SetActive(true); 
		 
	}
	
	public void clickClose(){
		messageBox.SetActive(false);
	}
	
	public void clickGo(){
		
		messageBox.SetActive(false);
		
		Application.OpenURL("market://details?id=com.obsaren.parking_cardriver4");
		
	}
}
