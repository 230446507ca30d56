using UnityEngine;

public class ARCheck : MonoBehaviour 
{

	public GameObject ButtonCamera;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void Update()
	{
		/**** SETTAGGIO POSIZIONE BOTTONE ****/
		float screenHeight = Screen.height/4 ; //Finestra alta 1/4
		float halfScreenHeight = screenHeight/2; //Metà di finestra alta 1/4
		// Same placement as ARButton: the button camera's transform holds screen coordinates, so x
		// is half the screen width and y is Screen.height/8.
		transform.position = ButtonCamera.camera.ScreenToWorldPoint(new Vector3(ButtonCamera.transform.position.x, ButtonCamera.transform.position.y, ButtonCamera.camera.nearClipPlane + 1 )); //Setto posizione bottone
		ButtonCamera.transform.position = new Vector3(Screen.width/2, (Screen.height/4)-halfScreenHeight, 0); //Setto posizione camera bottone
	}
}
