/*
 * On click, plays the button sound and loads MainScene when the stored "Activated" flag is 1, and
 * CheckScene otherwise. Start must run first to read the flag and create the audio source.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkipButton: MonoBehaviour {

	public string MainScene;
	public string CheckScene;
	public AudioClip ButtonAudioName;
	private AudioSource audioSource;
	private int activate;

	public virtual  void  Start (){
		activate = PlayerPrefs.GetInt("Activated");
		audioSource = ((AudioSource)(gameObject.AddComponent("AudioSource")));
		audioSource.clip = ButtonAudioName;
	}

	public virtual  void  OnMouseDown (){
		audioSource.Play();
		if(activate == 1)
			Application.LoadLevel(MainScene);
		else
			Application.LoadLevel(CheckScene);
	}
}
