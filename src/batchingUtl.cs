/*
 * A component whose OnEnable handler is empty, so enabling it does nothing.
 */
using UnityEngine;


public class batchingUtl : MonoBehaviour {
	
	void OnEnable() {
	}
	
}
