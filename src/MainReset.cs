using UnityEngine;

public class MainReset : MonoBehaviour 
{

	Settings settingsScript; //Riferimento allo script di Settings
	
	// Use this for initialization
	void Start () 
	{
		GameObject Setting = GameObject.Find("Settings");
		settingsScript = (Settings) Setting.GetComponent(typeof(Settings));
		// Entering the main scene resets the shared countdown in Settings.
		settingsScript.resetTimer(); //Riferimento alla funzione di reset del cronometro di Settings
	}
}
