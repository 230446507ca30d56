using UnityEngine;

public class AudioPlane : MonoBehaviour {
	
	//Settaggio parametri affinche il gioco carichi correttamente
	public Material buonoMaterial; //Materiale di plane per laudio positivo
	public Material cattivoMaterial; //Materiale di plane per laudio negativo
	public GameObject heart; //Cuore
	public GameObject iceWorld; //Palloncini di ghiaccio
	public float heartZTranslation; // Directional vector den cuore
	public GameObject audioPlane; //PrefabAudioPlane
	public GameObject planeBlack; //Plane nero di contourno

	private Vector3 heartInitialPosition;
	private bool b_isActivated;
	
	/// <summary>
	/// Type 1 picks the positive material; any other value picks the negative one. Calls while
	/// already active are ignored until deactivatePlane runs.
	/// </summary>
	public void activatePlane(int type)
	{	
		if (!b_isActivated)
		{
			b_isActivated = true;
			// iceWorld must carry a FlareControl, otherwise the cast result is null and
			// StartCoroutine throws.
			FlareControl flare = (FlareControl) iceWorld.GetComponent(typeof(FlareControl)); //Qui viene settata la frequenza del flare
			StartCoroutine(flare.stroboLine()); //Avvio la frequenza del supposto durante il quale il cuore rimode verso che acresce
			
			if(type == 1) //Se l'audio è positivo paly fai l'if se no vai in else
			{ audioPlane.renderer.material = buonoMaterial; } //Materiale per l'audio positivo
			else
			{ audioPlane.renderer.material = cattivoMaterial;} //Materiale per l'audio negativo
			
			audioPlane.SetActive(true); //Attiva il plane dieto dell'audio riprodotto
			
		}
	}
	
	public void deactivatePlane() //deve Disatttivare il Plane per l'audio quando fifinco di riprodure l'audio
	{
		if (b_isActivated)
		{
			audioPlane.SetActive(false);
			// This restores the position captured in Start, so the heart's movement during the
			// strobe does not carry over.
			heart.transform.position = heartInitialPosition;
			b_isActivated = false;
			
			FlareControl flare = (FlareControl) iceWorld.GetComponent(typeof(FlareControl)); // Qui viene settata la funzione di frequenza
			flare.StopStroboLine();
		}
	}

	// Use this for initialization
	void Start () {
		heartInitialPosition = heart.transform.position;
	}
}
