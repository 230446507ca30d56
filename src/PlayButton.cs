/*
 * On click, plays the button sound, shows a full-screen movie, then loads one of two scenes chosen
 * by the stored "Activated" preference. Start must run first, since it creates the audio source
 * and reads the flag that PlayVideo later checks.
 */
using System.Collections;
using UnityEngine;
using System;

[System.Serializable]
public class PlayButton: MonoBehaviour {

	public string MainScene;
	public string CheckScene;
	public AudioClip ButtonAudioName;
	private AudioSource audioSource;
	private int activate;
	public string introVideo;

	public virtual  void  Start (){
		activate = PlayerPrefs.GetInt("Activated");
		audioSource = ((AudioSource)(gameObject.AddComponent("AudioSource")));
		audioSource.clip = ButtonAudioName;
	}

	public virtual  void  OnMouseDown (){
		audioSource.Play();
		StartCoroutine(PlayVideo(introVideo));
	}

	public virtual  IEnumerator  PlayVideo ( System.Object  file  ){
		Debug.Log("Start");
		// Yielding on the nested coroutine holds the scene switch until the movie call returns.
		yield return StartCoroutine("Play", file);
		Debug.Log("End");
		// A stored value of 1 selects MainScene; anything else, including 0 when the key was never
		// set, selects CheckScene.
		if(activate == 1)
			Application.LoadLevel(MainScene);
		else
			Application.LoadLevel(CheckScene);	
	}
	public virtual IEnumerator Play( System.Object file ) {
		// A non-string argument is converted to its string form so the movie call receives a file
		// name.
		if( file.GetType() != typeof(String) ) { file = System.Convert.ChangeType( file, typeof(String) ); };
		yield return Handheld.PlayFullScreenMovie( file as String, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit );
	}
}
