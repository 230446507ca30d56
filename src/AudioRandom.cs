using UnityEngine;
using System;

public class AudioRandom : MonoBehaviour {
	
	//Settaggio parametri affinchè il file possa funzionare correttamente
	public AudioClip[] positiveAudioClip; //Audio positivo da riprodure
	public AudioClip[] negativeAudioClip; //Audio negativo da riprodurre
	
	AudioSource audioSource;
	Settings settingsScript; // Permette di andare nel file Settings da questo file Script
	public bool b_isPlaying;
	private bool b_isActivated;
	private AudioPlane audioPlaneScript;
	
	// Use this for initialization
	void Start () {
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		settingsScript = (Settings) gameObject.GetComponent(typeof(Settings));
	}
	
	
	/// <summary>
	/// The plane is deactivated on the first frame the clip is no longer playing after
	/// PlayRandomAudio has run.
	/// </summary>
	void Update()
	{
		b_isPlaying = audioSource.isPlaying;
		if (!b_isPlaying && b_isActivated)
		{
			audioPlaneScript.deactivatePlane();
			b_isActivated = false;
		}
	}
	
	
	public void PlayRandomAudio(AudioPlane audioScript) //Funzione di riproduzione scelta casuale delle audio
	{
		
		b_isActivated = true;
		audioPlaneScript = audioScript;
		
		// Random.Range with ints excludes the max, so this gives 0 (negative) or 1 (positive),
		// matching the type rule in AudioPlane.activatePlane.
		int rTypeOfSound = UnityEngine.Random.Range(0, 2);
		AudioClip[] rSoundArray = null;
		if (rTypeOfSound == 0) rSoundArray = negativeAudioClip;
		else rSoundArray = positiveAudioClip;		
		
		// An empty chosen array gives Range(0,0)=0, and indexing it then throws.
		int rNumberOfSound = UnityEngine.Random.Range(0, rSoundArray.Length);
		
		audioSource.clip = rSoundArray[rNumberOfSound];
		audioSource.Play();	
		
		audioPlaneScript.activatePlane(rTypeOfSound);
	}
}
