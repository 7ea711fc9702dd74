/*
 * Cycles the follow camera through eight preset views, one step per click, and remembers the
 * choice across sessions. Start waits briefly, then finds the camera object and restores the saved
 * index. Each click advances the index, and setindex writes distance, height and a side angle
 * (leftright) into the camera's CarSmoothFollow component.
 */
using UnityEngine;

public class camswitchbutton : MonoBehaviour {
	
	private GameObject cam;
	private int camIndex;
	
	
	void Start () {
		// InvokeStart runs 0.2 seconds later, and cam stays unset until then.
		Invoke("InvokeStart",0.2f);
	}
	
	void InvokeStart(){
		cam=GameObject.Find("cam");
		
		camIndex=PlayerPrefs.GetInt("CAMIINDEX",0);
		
		setindex(camIndex);
	}
 
	void OnClick(){
		camIndex++;

		setindex(camIndex);
	}
	
	void setindex(int index){

	switch (index) {
			case 0:
				cam.GetComponent<CarSmoothFollow>().distance=7f;
				cam.GetComponent<CarSmoothFollow>().height=16.4f;
				cam.GetComponent<CarSmoothFollow>().leftright=0f;
				break;
			case 1:
				cam.GetComponent<CarSmoothFollow>().distance=5f;
				cam.GetComponent<CarSmoothFollow>().height=12.5f;
				cam.GetComponent<CarSmoothFollow>().leftright=0f;
				break;
			case 2:
				cam.GetComponent<CarSmoothFollow>().distance=2.5f;
				cam.GetComponent<CarSmoothFollow>().height=18f;
				cam.GetComponent<CarSmoothFollow>().leftright=0f;
				break;
			case 3:
				cam.GetComponent<CarSmoothFollow>().distance=2.5f;
				cam.GetComponent<CarSmoothFollow>().height=13f;
				cam.GetComponent<CarSmoothFollow>().leftright=0f;
				break;
			case 4:
				cam.GetComponent<CarSmoothFollow>().distance=4.5f;
				cam.GetComponent<CarSmoothFollow>().height=11f;
				cam.GetComponent<CarSmoothFollow>().leftright=80f;
				break;
			case 5:
				cam.GetComponent<CarSmoothFollow>().distance=4.5f;
				cam.GetComponent<CarSmoothFollow>().height=11f;
				cam.GetComponent<CarSmoothFollow>().leftright=-80f;
				break;
		
			case 6:
				cam.GetComponent<CarSmoothFollow>().distance=10f;
				cam.GetComponent<CarSmoothFollow>().height=20f;
				cam.GetComponent<CarSmoothFollow>().leftright=0f;
				break;
			case 7:
				cam.GetComponent<CarSmoothFollow>().distance=10f;
				cam.GetComponent<CarSmoothFollow>().height=20f;
				cam.GetComponent<CarSmoothFollow>().leftright=180f;
				break;
        	// Index 8 wraps around to preset 0 by recursing once; e.g. a click on preset 7 gives
        	// 8, which applies preset 0 and resets camIndex.
        	case 8:
            	camIndex = 0;
				setindex(camIndex);
				break;
		}
		
		
		// Saves the index that was passed in, so the next InvokeStart restores the same preset.
		PlayerPrefs.SetInt("CAMIINDEX",index);
		
		} 
}
