using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	public string loadingScene; // La scena di loading
	public int minWaitTime = 2; // Il tempo che ci deve mette per farci vedere la schermata di caricamento
	public string levelName; // Nome della scena da caricare

	AsyncOperation async; //Operazione asincrona del caricamento del gioco
	
	float startTime; //Il lasso di tempo per il quale apre Loading e ha il primo frame dela scena
	float timePassed; // Tempo dato per scambiare tra Loadingscene e gameScene
	float deltaTime; //Calcolo del lasso di tempo in cui il frame è caricato e il tempo in cui appare una schermat in mezzo in nero

	bool b_AsyncLevelLoaded;
	bool b_MinTimeElapsed;
	bool b_ActivatedGameObject;
	
	GameObject progressBar; //Barra di progresso del Loading
	ProgressBar progressBarScript; //Script riferito alla barra di proressione di caricamento
	float progressBarStatus; //Progresso della barra di tempo in secondi
	float progressUnitAsync;
	float progressUnitTime;
	float timeStatus = 0;
	
	GameObject FrozenPlane;
		
	// Use this for initialization
	void Start () 
	{
		b_AsyncLevelLoaded = false;
		b_MinTimeElapsed = false;
		
		startTime = Time.time; //Ottiene il tempo di caricamento della scena in secondi
		
		//*** PROGRESS BAR SETTINGS ***//
		progressBar = GameObject.Find("LoadingBar");
		progressBarScript = (ProgressBar) progressBar.GetComponent(typeof(ProgressBar));
		// This weight applies to async.progress*10. At 0.9, the most LoadLevelAsync reaches while
		// activation is held, it adds 0.4 to the bar.
		progressUnitAsync = 0.044444446f;
		// Time adds 0.4 over minWaitTime in whole-second steps. With minWaitTime = 2, that is +0.2
		// per second. minWaitTime must not be 0.
		progressUnitTime = 0.4f / minWaitTime; // minwaittime = 2 sec per caricare
		
		//Non fa distruggere il componente al caricamento di una nuova scena
		DontDestroyOnLoad(this);
		print(this); //Stampa nella console di unity questo componente
		
		StartCoroutine(StartLoadLevelAsync(levelName)); //Richiama la funzione StartLoadLevelAsync passando il nome della scena come parametro
		StartCoroutine(StartCheckTime(minWaitTime)); //Richiama la funzione StartCheckTime passando il tempo di caricamento come parametro
		
	}
	
	//Questa funzione lancia la scena asincrona Loadingscena
	IEnumerator StartLoadLevelAsync(string levelString)
	{
		print ("Loading level async...");
		print(levelString);
		yield return StartCoroutine(LoadLevelWithProgress(levelString)); //Lancia la funzione di caricamento della scena asincrona
		print ("Loading level complete");
		b_AsyncLevelLoaded = true;
	}
	
	//Questa funzione fa partire lambda per far cominciare il countDown del caricamento del gioco
	IEnumerator StartCheckTime(float waitingTime)
	{
		Debug.LogWarning("ASYNC LOAD STARTED - " + "NON USCIRE DAL PLAY MODE FINO A QUANDO NON HA FINITO DI CARICARE LA SCENA O UNITY CRASHA!!!");
		yield return StartCoroutine(CheckTime(waitingTime));
		b_MinTimeElapsed = true;
	}
	
	//Finchè il primo frame è inferiore al tempo mandato alla funzione StartCheckTime quando la funzione ha finito di funzionare viene dato avviso con
	//il settaggio della variabile del tempo passato come true imponedo il tempo a true
	IEnumerator CheckTime(float time)
	{
		// deltaTime is updated only in Update, so this waits on the frame timing, not on wall time
		// in the coroutine.
		while(time > deltaTime) //Finché il lasso di Delta Time è maggiore del tempo del minimo di caricamento
		yield return null;
	}
	
	
	/*************** FUNZIONE GENERALE ***************/
	//Funzione che carica la scena in modo asincrono così da non dover vedere schermate nere tra le caricamento di una scena e l'altra
	IEnumerator LoadLevelWithProgress(string levelToLoad)
	{
		async = Application.LoadLevelAsync(levelToLoad);
		async.allowSceneActivation = false; 
		// While allowSceneActivation is false, progress stops at 0.9, so this is the "loaded"
		// condition.
		while (async.progress < 0.9f) //fino a quando il progresso è minore di 0.9 che è lo 0 per la barra di progresso
			yield return null; 
	}
	
	// Update is called once per frame
	// Funzione principale per tutta 
	void Update () 
	{
		string loadedLevelName = Application.loadedLevelName;

		Debug.Log(loadedLevelName);
		// Any scene other than the loading scene or the target scene destroys this persisted
		// object.
		if (loadedLevelName != loadingScene && loadedLevelName != levelName)
		{
			Debug.Log("Distruggo");
			Destroy(this.gameObject);
		}

		/***** SECONDI PER IL CARICAMENTO DELLA SCENA *****/
		timePassed = Time.time; // Secondi passati per il caricamento della scena
		deltaTime = timePassed - startTime; //Lasso di tempo per il caricamento della scena
		float progressAsync = async.progress * 10; // Progresso all'apertura della scena
		float progressAsyncStatus = progressUnitAsync * progressAsync; //Progresso del caricamento in attesa della scena da caricare	
		
		// The bar is driven by both load progress and elapsed time until both conditions are met.
		// For example, at 0.9 progress and 2 s, 0.4+0.4 gives 0.8.
		if(!b_AsyncLevelLoaded || !b_MinTimeElapsed) //raggiungimento del caricamento della scena
		{
			progressBarStatus = Mathf.Floor(deltaTime); //Arrotondamento per difetto
			timeStatus = (progressUnitTime) * progressBarStatus; //Progresso in secondi
			progressBarStatus = progressAsyncStatus + timeStatus; // Progresso della barra
			progressBarScript.lerpingValue = Mathf.Clamp(progressBarStatus, 0, 1); //Progreso della barra di caricamento del livello
		}
	
		/**** Attivazione delle componenenti indispensabili per il caricamento delo gioco ***/
		
		if (b_AsyncLevelLoaded &&  b_MinTimeElapsed)
		{	
			// The scene switches only once both the load and the minimum wait have finished.
			async.allowSceneActivation = true;					
			if (!b_ActivatedGameObject && Application.loadedLevelName == levelName)
			{	
				GameObject ARCard = GameObject.Find("ARCard");
				ARGameObject ARGameObjectScript = (ARGameObject) ARCard.GetComponent(typeof(ARGameObject));
				GameObject[] ARtrackerGO = ARGameObjectScript.ARTracker;

				// Adding 2/N per tracker gives +2 in total, so the clamp reaches 1 whatever the
				// earlier value was.
				float tickBarForTracker = (2f/ARtrackerGO.Length);
				for (int i = 0; i < ARtrackerGO.Length; i++)
				{
					ARtrackerGO[i].SetActive(true);
					progressBarStatus = progressBarStatus + tickBarForTracker;
					progressBarScript.lerpingValue = Mathf.Clamp(progressBarStatus, 0, 1);
				}
				
				GameObject ARCamera = ARGameObjectScript.ARCamera;
				ARCamera.SetActive(true);
				
				// This looks for a child named "Frozen". FrozenPlane stays null if none exists,
				// and FrozenPlane.SetActive(true) below would then throw.
				Component[] tmpComps = ARCamera.GetComponentsInChildren(typeof(Transform));
				
				foreach(Transform c in tmpComps)
				{
					Debug.Log(c);
					if(c.name == "Frozen")
					{
						FrozenPlane = c.gameObject;
						FrozenPlane.SetActive(false);
					}
				}
				// This waits for the bar animation to finish. Until then the activation above
				// repeats every frame, because b_ActivatedGameObject is set only in
				// DestroyGameObject.
				if(progressBarScript.lerpingDone) //Quando è finito di caricare la scena viene avviata la funzione DestroyGameObject
				{
					this.gameObject.SetActive(false);
					FrozenPlane.SetActive(true);
					DestroyGameObject(this.gameObject, ARCamera, ARGameObjectScript.ARButton); //Funzione che disattiva l'oggetto scena di loadingscene e i vari addendemte che non servono più
				}
			} 
		}
	}
	
	//Funzione di distruzione del gioggeto loading scene una volta che la scena è finita di caricare
	public virtual void DestroyGameObject(GameObject objectToDestroy, GameObject ARCameraObject, GameObject ARButtonObject)
	{
		// The flag is set before Destroy so the activation block cannot run again during this
		// frame.
		b_ActivatedGameObject = true;
		ARButtonObject.SetActive(true);
		ARCameraObject.camera.enabled = true;
		Destroy(objectToDestroy);
	}
}
