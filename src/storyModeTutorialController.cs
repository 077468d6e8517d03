/*
 * Gaze-activated Next button. nextEnter starts a timer, and Update fills the slider over three
 * seconds. When it is full, the button resets, clicks and calls next, which loads the standard
 * level for gameType 0 and the couch level otherwise. nextExit cancels and empties the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class storyModeTutorialController : MonoBehaviour {

	public Text howToPlay;
	private int i;
    private string[] tip = new string[] {"TURN YOUR HEAD TO LOOK ARROUND", "POINT TARGET ON ENEMIES TO SHOOT THEM", "LOOK DOWN TO MOVE FORWARD", "LOOK UP TO MOVE BACKWRD", "NO PAUSING DO OR DIE"};
    private string[] tip2 = new string[] {"TURN YOUR HEAD TO LOOK ARROUND", "POINT TARGET ON ENEMIES TO SHOOT THEM", "LOOK DOWN TO SELECT NEXT TOWER", "NO PAUSING DO OR DIE"};
	public Text nextText;
	public GameObject nextSlider;
	private bool nextSliderBool = false;
	private float timer = 0;

	public int gameType;

	private AudioSource click;

	void Start () {
		click = GetComponent<AudioSource> ();
	}

	void Update() {
		if (nextSliderBool) {
			if (timer < 3) {
				timer += Time.deltaTime;
				nextSlider.GetComponent<Slider>().value = timer;
			} else {
				reset();
				click.Play();
				next();
			}
		}
	}

	public void next() {
		reset ();
		if (gameType == 0) {
			Application.LoadLevel ("Level1OptimizedV2");
		} else {
			Application.LoadLevel ("Level1CouchOptimizedV2");
		}
	}


	public void nextEnter(){
		nextSliderBool = true;
		nextSlider.SetActive (true);
	}

	public void nextExit(){
		nextSliderBool = false;
		timer = 0;
		nextSliderBool = false;
		nextSlider.GetComponent<Slider> ().value = timer;
		nextSlider.SetActive (false);
	}

	void reset() {
		timer = 0;
		nextSliderBool = false;
		nextSlider.GetComponent<Slider> ().value = timer;
		nextSlider.SetActive (false);
	}
}
