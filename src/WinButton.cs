/*
 * Pauses the persistent Settings countdown as soon as this component starts. On click it plays a
 * sound, resumes the countdown and loads the configured scene.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WinButton: MonoBehaviour {

	public string scene;
	public AudioClip ButtonAudioName;
	private AudioSource audioSource;

	private Settings settingsScript;

	public virtual  void  Start (){
		audioSource = ((AudioSource)(gameObject.AddComponent("AudioSource")));
		audioSource.clip = ButtonAudioName;
		GameObject go = GameObject.Find("Settings");
		settingsScript = ((Settings)(go.GetComponent(typeof(Settings))));
		// Pausing stores the remaining seconds, so resumeTimer continues from that value.
		settingsScript.pauseTimer();
	}
	
	public virtual  void  OnMouseDown (){
		audioSource.Play();
		settingsScript.resumeTimer();
		Application.LoadLevel(scene);
	}
}
