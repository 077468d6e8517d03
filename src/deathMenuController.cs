/*
 * Shown when the player dies: on wake it writes the run's result into the label, records a higher
 * stage score in score mode and resets the shared counters. Gaze callbacks start or cancel a hold
 * on either button. Update fills that button's slider with the elapsed seconds and, after two
 * seconds, plays a click and loads either the current stage again or the main menu. Both buttons
 * share one timer, and the retry hold is checked first.
 */
using UnityEngine;
using UnityEngine.UI;

public class deathMenuController : MonoBehaviour
{
    public GameObject retry;
    public GameObject mainMenu;
    public Text text;
    public GameObject slider1;
    public GameObject slider2;
    AudioSource[] audio;
	private DataHandler dh;

    bool slider1Bool;
    bool slider2Bool;
    float timer;


    void Awake()
    {
	
        dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler>();
        // Kill mode appends the count out of 29 to the text already in the label, while score mode
        // replaces the label outright.
        if (dh.currentType == 0) {
            text.text += dh.enemiesKilled + "/29";
        } else {
            text.text = "Score:" + dh.score;
        }
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler>();
		// Only score mode keeps high scores; the stage number picks which stage record is compared
		// and raised, and a stage outside 0–2 records nothing.
		if (dh.currentType == 1) {
			if (dh.currentStage == 0 && dh.greenLand.getStageHighScore () < dh.score) {
				dh.greenLand.setStageHighScore (dh.score);
				dh.updateScore ();
			} else if (dh.currentStage == 1 && dh.desesrtLand.getStageHighScore () < dh.score) {
				dh.desesrtLand.setStageHighScore (dh.score);
				dh.updateScore ();
			} else if (dh.currentStage == 2 && dh.iceLand.getStageHighScore () < dh.score) {
				dh.iceLand.setStageHighScore (dh.score);
				dh.updateScore ();
			}
		}
        // The counters are cleared only after the label and high score have read them, so the next
        // run starts from zero.
        dh.enemiesKilled = 0;
        dh.score = 0;

        // At least two AudioSources are expected here: index 1 plays when the screen opens and
        // index 0 is the click on a finished hold.
        audio = GetComponents<AudioSource>();
        audio[1].Play();
    }
    void Update()
    {
           
        if (slider1Bool)
        {
            timer += Time.deltaTime;
            if (timer <= 2f)
            {
                print("here");
                slider1.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio[0].Play();
                // Retry picks its scene by mode and stage; for example, score mode on stage 1
                // loads level2Couch, and any stage other than 0 or 1 loads the third level of that
                // mode.
                if (dh.currentType == 0)
                {
                    if (dh.currentStage == 0)
                    {
                        Application.LoadLevel("Level1OptimizedV2");

                    }
                    else if (dh.currentStage == 1)
                    {
                        Application.LoadLevel("level2");
                    }
                    else
                    {
                        Application.LoadLevel("level3");
                    }
                }
                if (dh.currentType == 1)
                {
                    if (dh.currentStage == 0)
                    {
                        Application.LoadLevel("Level1CouchOptimizedV2");

                    }
                    else if (dh.currentStage == 1)
                    {
                        Application.LoadLevel("level2Couch");
                    }
                    else
                    {
						Application.LoadLevel("level3Couch");
                    }
                }
               
            }
        }
        else if(slider2Bool)
        {
            timer += Time.deltaTime;
            if (timer <= 2f)
            {
                slider2.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio[0].Play();
                Application.LoadLevel("MainMenu");
            }
        }
    
    }
    public void retryEnter()
    {
        timer = 0;
        slider1Bool = true;
        slider1.SetActive(true);
    }
    public void retryExit()
    {
        timer = 0;
        slider1Bool = false;
        slider1.GetComponent<Slider>().value = timer;
        slider1.SetActive(false);
    }

    public void mainMenuEnter()
    {
        timer = 0;
        slider2Bool = true;
        slider2.SetActive(true);
    }
    public void mainMenuExit()
    {
        timer = 0;
        slider2Bool = false;
        slider2.GetComponent<Slider>().value = timer;
        slider2.SetActive(false);
    }
}
