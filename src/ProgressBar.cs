/*
 * Animates a sprite-sheet texture on the renderer's material and eases a shader "_Progress" value
 * toward the public lerpingValue target. Each frame, Update picks a tile from elapsed time, calls
 * lerpProgress, and sets lerpingDone once the eased value reaches about 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ProgressBar: MonoBehaviour {

	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10;
	public float lerpingValue = 0f;
	public bool lerpingDone = false;
	public float lerpSpeed = 0.5f;
	private float actualLerpingValue = 0;
	private Shader shader;

	public virtual  void  Start (){
		shader = Shader.Find("Custom/ProgressBar");
		renderer.material.SetFloat("_Progress",0.1f);
	}
	
	public virtual  void  Update (){
		int index = (int) (Time.time * framesPerSecond);
		// With the default 24x1 grid at 10 frames per second, time 3.5 s gives frame 35, which
		// wraps to 11, so the u offset is 11/24 and the v offset is 0.
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 animationSize = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		Vector2 offset = new Vector2(uIndex * animationSize.x, 1.0f - animationSize.y - vIndex * animationSize.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", animationSize);
		lerpProgress();
		if(actualLerpingValue >= 0.9999f) {
			lerpingDone = true;
		}
	}
	
	public virtual  void  lerpProgress (){
		if(lerpingValue > actualLerpingValue) {
			// A fixed fraction closes half the remaining gap each frame at the default 0.5, so the
			// value rises toward the target without passing it and never moves down.
			actualLerpingValue = Mathf.Lerp(actualLerpingValue,lerpingValue,lerpSpeed);
			renderer.material.SetFloat("_Progress",actualLerpingValue);
		}
	}
}
