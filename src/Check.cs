using UnityEngine;
using System.Collections;

//Settaggio parametri affinchè il gioco carichi correttamente
public class Check : MonoBehaviour {

	public bool reset; // Mettere in true per far locare il video di introdizione al gioco
	public GameObject checking;
	public GameObject skip;
	public string afterVideoScene; //la scena in cui va il gioco dopo che abbiamo fatto vedere il video
	public string introVideo; //Video di introduzione da fare vedere prima che il loading entra in azione

	// Use this for initialization
	void Start () 
	{
		//Permette di fare partire il video solo la prima volta che è caricata l'applicazione
		if (reset) PlayerPrefs.DeleteAll();
		// A missing key returns 0, so a fresh install or a reset counts as the first launch.
		int firstTime = PlayerPrefs.GetInt("FirstTime");
		if (firstTime == 0) //In questo caso il video parte solo la prima volta
		{	
			checking.SetActive(true); // Quando la prima volta che è stata avviata l'applicazione si attiva checking e non viene attivato skip
			skip.SetActive(false);
			StartCoroutine(PlayVideo(introVideo)); //Istruzione a Unity in modo che faccia partire il video
			print("booo");
			// The flag is written when playback starts, so quitting during the video still skips
			// it on the next launch.
			PlayerPrefs.SetInt("FirstTime", 1);	
		}
		else // In questo caso il video viene disattivato per le successive prove dbogni ragazzino dopo la prima
		{
			checking.SetActive(false); //Quando non è la prima volta non viene attivato checking ma viene avviato skip
			skip.SetActive(true);
		}
		
	}
	
	// Funzione che fa partire il video
	IEnumerator PlayVideo(System.Object file)
	{
		Debug.Log("Start");
		yield return StartCoroutine("Play", file); // Qui viene fatto partire la funzione per far caricare il video con Play
		Debug.Log("End");
		
		// Reached only after the fullscreen movie returns, because the coroutine above is yielded
		// on.
		Application.LoadLevel(afterVideoScene); // Qui viene dato il commando di fare caricare la scena dopo che il video è finito
	}
	
	// Funzione di play video quando parte si fa vedere come anatalazione 
	//per creare lo spazio nero per poter mettere il video
	IEnumerator Play(System.Object file)
	{
		yield return Handheld.PlayFullScreenMovie((string) file, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
	}
	
	void Update()
	{
	}
}
