using UnityEngine;

public class PauseButton : MonoBehaviour 
{
	public Material startMaterial; //Materiale di pausa
	public GameObject PlanePause; // Plane di pausa
	public AudioClip ButtonAudioName; //Suono emesso in caso di click
	
	AudioSource audioSource; 
	Settings settingsScript;
	
	bool b_isPaused; //Volore di prima inizializzato a isPause = false;
	Material pauseMaterial;
	
	// Use this for initialization
	void Start () 
	{
		b_isPaused = false;
		
		// The starting material is stored so the resume branch can put it back.
		pauseMaterial = transform.renderer.material;
		
		//Aggiunta campo per la scelta delle audio all'interno del pulsante di premi
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		audioSource.clip = ButtonAudioName;
	}
	
	
	void OnMouseDown() //Funzione di click sul pulsante di pausa
	{
		// Settings is looked up on every click, so the object named "Settings" must exist in the
		// current scene.
		GameObject Setting = GameObject.Find("Settings");
		settingsScript = (Settings) Setting.GetComponent(typeof(Settings));
		
		// Each click toggles between pause and resume. The plane, the material and the Settings
		// timer are changed together so they stay consistent.
		if (!b_isPaused) //Se il gioco non è in pausa viene messo in atto
		{
			audioSource.Play();
			settingsScript.pauseTimer(); //richiamo la funzione in Settings che indica il pulsante di pausa
			b_isPaused = true; //Il gioco è andato in pausa
			PlanePause.SetActive(true); //plane di pausa creato
		
			transform.renderer.material = startMaterial; //Richiamo il materiale settato del pulsante di pausa
		}
		else if (b_isPaused) //Se invece il pulsante di pausa è True viene eseguito l'if
		{
			audioSource.Play();
			settingsScript.resumeTimer(); //richiamo la funzione in Settings che indica il pulsante di play
			b_isPaused = false; //Il gioco è partito di nuovo
			PlanePause.SetActive(false); //plane di pausa non visibile
			
			transform.renderer.material = pauseMaterial; //Richiamo il materiale settato del pulsante di play
		}
	}
}
