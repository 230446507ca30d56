/*
 * Carries the player number and time that PlayerSetting copies in at startup.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayerButton: MonoBehaviour {

	public int PlayerNumber;
	public int TimeForPlayers;
}
