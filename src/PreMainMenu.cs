/*
 * Start menu buttons. The audio toggles swap which icon is visible and set the global listener
 * volume to 1 or 0. Each button plays the click sound first.
 */
using UnityEngine;

public class PreMainMenu : MonoBehaviour {

	public GameObject audioOn;
	public GameObject audioOff;

	private AudioSource buttonClick;

	void Awake() {
		buttonClick = GetComponent<AudioSource> ();
	}

	public void toggleAudioOn() {
		audioOn.SetActive (true);
		audioOff.SetActive (false);
		buttonClick.Play ();
		AudioListener.volume = 1;
	}

	public void toggleAudioOff() {
		audioOn.SetActive (false);
		audioOff.SetActive (true);
		buttonClick.Play ();
		AudioListener.volume = 0;
	}

	public void exitGame() {
		buttonClick.Play ();
		Application.Quit ();
	}

	public void loadLevel() {
		buttonClick.Play ();
		Application.LoadLevel ("putVrON");
	}

}
