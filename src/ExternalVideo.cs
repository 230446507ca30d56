using UnityEngine;
using System.Collections;

public class ExternalVideo : MonoBehaviour
{
	
	Settings settingsScript;
	int index;
	string videoFile;	
	string scene;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		GameObject settingsGameObject = GameObject.Find("Settings");
		settingsScript = (Settings) settingsGameObject.GetComponent(typeof(Settings));
		index = settingsScript.videoIndex;
		// A negative index means no video is queued, so the coroutine ends and no scene is loaded.
		if(index >= 0)
		{
			Videos dati = settingsScript.VideoSetting[index];
			Debug.Log(dati.videoName);
			videoFile = settingsScript.VideoSetting[index].videoName;
			scene = settingsScript.VideoSetting[index].moveToScene; //Nuova scena per il Countdown
			// This short delay lets the scene finish starting before the fullscreen movie takes
			// over.
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(PlayVideo(videoFile)); //Avvio del video del Countdown
		}
	}

	//Esecuzione del video
	IEnumerator PlayVideo(System.Object file)
	{
		Debug.Log("Start");
		yield return StartCoroutine("Play", file);
		Debug.Log("End");
					
		// The queue in Settings is cleared before the scene switch, so coming back here does not
		// replay the video.
		settingsScript.videoName = string.Empty; //Eliminazione del video per farlo eseguire una sola volta all'avvio del gioco
		settingsScript.videoIndex = -1;
			
		Application.LoadLevel(scene); //Gioco caricato dopo
	}
	
	IEnumerator Play(System.Object file)
	{
		yield return Handheld.PlayFullScreenMovie((string) file, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit); //Video avviato a tutto schermo con no comandi e uscita a video con scala in 1:1
	}
}
