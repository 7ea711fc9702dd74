/*
 * Fades the attached panel in over half a second by rewinding its alpha tween and playing it
 * forward.
 */
using UnityEngine;

public class guiAnm_panel : MonoBehaviour {

	public void _openPanel () 
	{
		GetComponent<TweenAlpha>().duration = 0.5f;
		GetComponent<TweenAlpha>().from = 0f;
		GetComponent<TweenAlpha>().to = 1f;
		GetComponent<TweenAlpha>().enabled = true;
		GetComponent<TweenAlpha>().ResetToBeginning();
		GetComponent<TweenAlpha>().Play(true);

	}
}
