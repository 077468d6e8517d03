/*
 * Counts down from startTime before loading the main menu. The text shows the rounded seconds
 * left, and the slider fills with elapsed time; for example, startTime 5 after 2 seconds shows 3
 * with the slider at 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class putOnVr : MonoBehaviour {

	public Slider slider;
	public Text text;
	public int startTime;
	private float timeLeft;

	// Use this for initialization
	void Start () {
		text.text = ("") + startTime;
		timeLeft = startTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (timeLeft >= 0) {
			timeLeft -= Time.deltaTime;
			text.text = ("") + Mathf.Round (timeLeft);
			text.color = Color.Lerp(Color.white, Color.red, Mathf.PingPong(Time.time, 1));
			slider.value = startTime - timeLeft;
		} else{
			Application.LoadLevel("MainMenu");
		}
	}

}
