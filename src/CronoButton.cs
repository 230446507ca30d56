using UnityEngine;

/// <summary>
/// This component is added at runtime by CronoSetting to tag its increment and decrement buttons.
/// </summary>
public class CronoButton : MonoBehaviour
{
	public Mode type; //enum del cronometro del Countdown
}

[System.Serializable]
public class CountDownButton
{
	public GameObject button;
	public Mode mode; //enum del cronometro del Countdown
}

/**** CLASSE PER IL SETTAGGIO DA PARTE DEL GIOCO ****/
public class CronoSetting : MonoBehaviour 
{
	
	public AudioClip ButtonAudioName; //Suono emesso in caso di click
	AudioSource audioSource; //audio emesso dai bottoni del Countdonw
	//Classe CountDownButton che permette di settare il limite minimo e il limite massimo del Countdown
	public CountDownButton ButtonIncrement = new CountDownButton();
	public CountDownButton ButtonDecrement = new CountDownButton(); //in queste due classi vengono settati i quelli che sono i pulsanti per il cronometro del Countdown
	public int MaxCountDownInSec; // Tempo del cronometro del countdown massimo
	public int MinCountDownInSec; // Tempo del cronometro del Countdown minimo
	
	Settings settingsScript; // Riferimento allo script Settings
	int countDownSeconds; //Variabile che contiene il cronometrodel Countdown 
	TextMesh countDown3DTextComp; // Testo del Countdown
	MeshRenderer countDownMeshRendererComp; //Mesh per il renderer del countdown che va su e giù
	
	// Use this for initialization
	void Start () //In questa funzione viene settata il cronometro del Countdown, i pusanti e quale suoni devo fare mentre sono premuti
	{
		GameObject Setting = GameObject.Find("Settings");
		settingsScript = (Settings) Setting.GetComponent(typeof(Settings));

		countDown3DTextComp = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
		countDownMeshRendererComp = gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
		
		countDownMeshRendererComp.material.color = new Color(settingsScript.countDownColor[0], settingsScript.countDownColor[1], settingsScript.countDownColor[2]); //Ciclo per colorare le frecce del Countdown con i valori IP-0-SP-255-P
		
		countDownSeconds = settingsScript.countDownSeconds;
		countDown3DTextComp.text = convertTime(countDownSeconds);
		// The marker component is added here, so the raycast in Update only recognises these two
		// objects.
		CronoButton settingBtnIncrement = ButtonIncrement.button.AddComponent("CronoButton") as CronoButton;
		settingBtnIncrement.type = ButtonIncrement.mode;
		
		CronoButton settingBtnDecrement = ButtonDecrement.button.AddComponent("CronoButton") as CronoButton;
		settingBtnDecrement.type = ButtonDecrement.mode;
		
		audioSource = gameObject.AddComponent("AudioSource") as AudioSource; //Aggiunta di una audiosource al bottone
		audioSource.clip = ButtonAudioName; //Aggiunta annuncio del bottone all'audiosourde
	}
	
	// Update is called once per frame
	void Update () // In questa funzione viene avviata e in caso di click viene eseguita appunto la funzione Update
	{
		// This component runs its own raycast instead of OnMouseDown, because the buttons are
		// separate objects.
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
		  	Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		  	if(Physics.Raycast (ray, out hit))
		  	{
				GameObject hitButton = hit.transform.gameObject;
				CronoButton cronoBtn = (CronoButton) hit.collider.GetComponent(typeof(CronoButton));
				if(cronoBtn)
				{
					Mode tmpBtnType = ((CronoButton)hitButton.GetComponent(typeof(CronoButton))).type;
					if(tmpBtnType == Mode.increment)
					{
						print("increment");
						// A step is taken only if it stays within the maximum.
						if(countDownSeconds + 300 <= MaxCountDownInSec)
						{
							// Each click changes the time by 5 minutes, and both countDownSeconds
							// and timerTime in Settings are kept in step.
							countDownSeconds = countDownSeconds + 300;								
							settingsScript.countDownSeconds = countDownSeconds;
							settingsScript.timerTime = countDownSeconds;
							countDown3DTextComp.text = convertTime(countDownSeconds);
							audioSource.Play();
						}
					}
					else if(tmpBtnType == Mode.decrease)
					{	
						print("decrement");
						// The same rule keeps the value within the minimum.
						if(countDownSeconds - 300 >= MinCountDownInSec)
						{
							countDownSeconds = countDownSeconds - 300;
							settingsScript.countDownSeconds = countDownSeconds;
							settingsScript.timerTime = countDownSeconds;
							countDown3DTextComp.text = convertTime(countDownSeconds);
							audioSource.Play();
						}
					}	
				}
		  	}
		}
	}

	//conversione per il cronometro
	public virtual string convertTime(int second)
	{		
		// The value is already an int, so CeilToInt does not change it. For example, 305 s gives
		// "05:05".
		int timeInSeconds = Mathf.CeilToInt(second);
		int seconds = timeInSeconds % 60 ;
		int minutes = timeInSeconds / 60 ;
		
		return string.Format("{0:00}:{1:00}", minutes, seconds);
	}
	
}
