using UnityEngine;

/// <summary>
/// Holds scene references that Loading reads once the game scene is active; ARTracker must not be
/// empty there.
/// </summary>
public class ARGameObject : MonoBehaviour 
{

	//Prefab da popolare in Unity
	public GameObject[] ARTracker;
	public GameObject ARCamera;
	public GameObject ARLight;
	public GameObject ARButton;
	
	void Start () 
	{
	}
	
	void Update () 
	{		
	}
	
}
