using UnityEngine;

public class Button : MonoBehaviour {

	public string scene; //Nome di scena da caricare
	public AudioClip ButtonAudioName; //Suono emesso in caso di click
	
	AudioSource audioSource; 
	
	// Use this for initialization
	void Start () 
	{
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource; //Aggiunta di una audiosource al bottone
		audioSource.clip = ButtonAudioName; //Aggiunta annuncio del bottone all'audiosourde
	}

	void OnMouseDown() //Funzione di click sul bottone
	{
		audioSource.Play();
		// Play is started just before LoadLevel, so whether the click is heard depends on when the
		// scene switch happens.
		Application.LoadLevel(scene); // Caricamento scene
	}
}
