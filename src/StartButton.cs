/*
 * Plays the assigned sound and loads the configured scene on click. Start creates the audio source
 * it uses.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StartButton: MonoBehaviour {

	public string scene;
	public AudioClip ButtonAudioName;
	private AudioSource audioSource;

	public virtual  void  Start (){
		audioSource = ((AudioSource)(gameObject.AddComponent("AudioSource")));
		audioSource.clip = ButtonAudioName;
	}
	
	public virtual  void  OnMouseDown (){
		audioSource.Play();
		Application.LoadLevel(scene);
	}
}
