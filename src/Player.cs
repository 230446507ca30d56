/*
 * Serializable data pairing a scene button with a player number and time.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[System.Serializable]
public class Player {

	public GameObject button;
	public int playerNumber;
	public int timeForPlayers;
}
