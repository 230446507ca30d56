using UnityEngine;

public class ARButton : MonoBehaviour {

	public GameObject ButtonCamera;
	public string scene; //Nome di scena da caricare
	public AudioClip ButtonAudioName; //Suono emesso in caso di click
	
	AudioSource audioSource; 
	
	// Use this for initialization
	void Start () 
	{
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource; //Aggiunta di una audiosource al bottone
		audioSource.clip = ButtonAudioName; //Aggiunta annuncio del bottone all'audiosourde
	}
	
	void Update()
	{
		/**** SETTAGGIO POSIZIONE BOTTONE ****/
		float screenHeight = Screen.height/4 ; //Finestra alta 1/4
		float halfScreenHeight = screenHeight/2; //Metà di finestra alta 1/4
		// The camera's own transform x,y are read as a screen point, and the last line keeps that
		// transform at screen coordinates, so the button sits one unit past the near plane.
		transform.position = ButtonCamera.camera.ScreenToWorldPoint(new Vector3(ButtonCamera.transform.position.x, ButtonCamera.transform.position.y, ButtonCamera.camera.nearClipPlane + 1 )); //Setto posizione bottone
		// This runs after the button is placed, so the position set here takes effect on the next
		// frame.
		ButtonCamera.transform.position = new Vector3(Screen.width/2, (Screen.height/4)-halfScreenHeight, 0); //Setto posizione camera bottone
	}

	void OnMouseDown() //Funzione di click sul bottone
	{
		// Play is started just before LoadLevel, so whether the click is heard depends on when the
		// scene switch happens.
		audioSource.Play();
		GameObject ARCamera = GameObject.Find("ARCamera");
		// Find returns null if no active "ARCamera" exists, and SetActive would then throw before
		// the scene loads.
		ARCamera.SetActive(false); //Disattivazione camera AR
		Application.LoadLevel(scene); // Caricamento scene
	}
}
