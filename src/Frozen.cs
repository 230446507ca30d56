using UnityEngine;
using System.Collections;

/// <summary>
/// The frost over the AR camera: hidden until Settings calls startFrost at a freeze time.
/// </summary>
public class Frozen : MonoBehaviour {

	public float frostTime = 5f; //Secondi per i quali resta il ghiaccio

	void Start ()
	{
		renderer.enabled = false;
	}

	public void startFrost()
	{
		renderer.enabled = true;
		StartCoroutine(hideFrost());
	}

	IEnumerator hideFrost()
	{
		yield return new WaitForSeconds(frostTime);
		renderer.enabled = false;
	}
}
