/*
 * Turns a click on a configured button into a player number and countdown length, stores them on
 * the persistent Settings object, then loads the next scene. Start attaches a PlayerButton holding
 * each entry's values to its button. Update then raycasts from the main camera on each left-button
 * press and reads those values back from the object that was hit.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[System.Serializable]
public class PlayerSetting: MonoBehaviour {

	public string scene;
	public Player[] player;
	public AudioClip ButtonAudioName;
	private AudioSource audioSource;
	private Settings settingsScript;

	public virtual  void  Start (){
		GameObject go = GameObject.Find("Settings");
		settingsScript = ((Settings)(go.GetComponent(typeof(Settings))));
		// Putting the values on the button object lets the raycast in Update find them on the
		// object it hits.
		for(int i = 0; i < player.Length; i++) {
			GameObject buttonPlayer = player[i].button;
			PlayerButton playerButton = ((PlayerButton)(buttonPlayer.AddComponent("PlayerButton")));
			playerButton.PlayerNumber = player[i].playerNumber;
			playerButton.TimeForPlayers = player[i].timeForPlayers;
		}
		audioSource = ((AudioSource)(gameObject.AddComponent("AudioSource")));
		audioSource.clip = ButtonAudioName;
	}
	
	public virtual  void  Update (){
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)) {
				GameObject pointedButton = hit.transform.gameObject;
				if(((PlayerButton)(pointedButton.GetComponent(typeof(PlayerButton)))) != null) {
					int playerNumber = ((PlayerButton)(pointedButton.GetComponent(typeof(PlayerButton)))).PlayerNumber;
					// A player number of 0 counts as no choice, so the click is ignored and no
					// scene loads.
					if(playerNumber != 0) {
						settingsScript.playerNumber = playerNumber;
						// TimeForPlayers becomes the countdown length in seconds that Settings
						// counts down from.
						settingsScript.countDownSeconds = ((PlayerButton)(pointedButton.GetComponent(typeof(PlayerButton)))).TimeForPlayers;
						audioSource.Play();
						Application.LoadLevel(scene);
					}
				}
			}
		}
	}
}
