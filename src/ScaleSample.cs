/**
 * Animate the scale of the game object as a sample
 */
using UnityEngine;

public class ScaleSample : MonoBehaviour {
	/// <summary>
	/// ScaleTo treats these three values as the target local scale on each axis, not as amounts
	/// added to the current scale.
	/// </summary>
	public float axisXValue;
	public float axisYValue;
	public float axisZValue;
	public iTween.EaseType easyType;
	public iTween.LoopType loopType;
	public float delayValue;
	public float timeValue;

	public AudioClip audioc;
	public float audioVolume;
	public float audioPitch;
	public float audioDelay;

	/// <summary>
	/// Start runs once, so the tween is created only once, and repeating depends only on loopType.
	/// </summary>
	void Start() {
		// Both branches issue the same ScaleTo; an assigned clip only adds the sound.
		if (audioc != null) {
			iTween.ScaleTo(gameObject, iTween.Hash("x", axisXValue, "y", axisYValue, "z", axisZValue,
			                                       "easeType", easyType, "loopType", loopType,
			                                       "delay", delayValue,
				"time", timeValue));
			// The audioDelay here is separate from delayValue, so sound and scaling can start at
			// different times.
			iTween.Stab(gameObject, iTween.Hash("delay", audioDelay, "audioclip", audioc,
			                                    "volume", audioVolume, "pitch", audioPitch));
		} else {
			iTween.ScaleTo(gameObject, iTween.Hash("x", axisXValue, "y", axisYValue, "z", axisZValue,
			                                       "easeType", easyType, "loopType", loopType,
			                                       "delay", delayValue,
			                                       "time", timeValue));
		}
	}
}
