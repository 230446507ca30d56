using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the ice world and flashes its flare (the renderer) while a voice clip plays.
/// </summary>
public class FlareControl : MonoBehaviour {

	public float frequency = 5f; //Accensioni e spegnimenti al secondo

	bool b_isStrobing;

	//Accende e spegne il flare finché StopStroboLine non lo ferma
	public IEnumerator stroboLine()
	{
		b_isStrobing = true;
		while (b_isStrobing)
		{
			renderer.enabled = !renderer.enabled;
			yield return new WaitForSeconds(1f / frequency);
		}
	}

	//Ferma lo strobo e lascia il flare acceso come prima
	public void StopStroboLine()
	{
		b_isStrobing = false;
		renderer.enabled = true;
	}
}
