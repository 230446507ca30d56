using UnityEngine;

public class CountDown : MonoBehaviour 
{

	Settings settingsScript; //Riferimento allo script di Settings
	TextMesh countDown3DTextComp; // Testo del countdown
	MeshRenderer countDownMeshRendererComp; //Mesh per il renderer del countdownCronometro che va su e giù

	bool b_timerStarted;
	
	// Use this for initialization
	void Start () 
	{
		GameObject Setting = GameObject.Find("Settings");
		settingsScript = (Settings) Setting.GetComponent(typeof(Settings)); //Richiamo script Settings
		
		countDown3DTextComp = gameObject.GetComponent(typeof(TextMesh)) as TextMesh; //Richiamo TextMesh 3D per la componente 3D
		countDownMeshRendererComp = gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			
		countDownMeshRendererComp.material.color = new Color(settingsScript.countDownColor[0], settingsScript.countDownColor[1], settingsScript.countDownColor[2]); //Ciclo per colorare le frecce del countdown con i valori IP-0-SP-255-P

		// If Settings already reports an active countdown it is not restarted; otherwise the text
		// updates only when startTimer returns true.
		b_timerStarted = settingsScript.b_isCountDownActive;
		//Parte il timer per il cronometro del Countdown
		if(!b_timerStarted) b_timerStarted = settingsScript.startTimer();
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(b_timerStarted)
			countDown3DTextComp.text = settingsScript.textTime; // Abilita il cronometro del Countdown
	}
}
