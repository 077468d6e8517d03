/*
 * Shown on winning a stage. On wake it plays its opening sound, records a higher score in score
 * mode or advances stage status after 29 kills, and resets the shared counters. A two-second gaze
 * hold on continue plays a click and loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class youWinMenuController : MonoBehaviour
{
    public GameObject cont;
    public GameObject slider1;
    AudioSource[] buttonClick;
	private DataHandler dh;

    bool slider1Bool;
    float timer;


    void Awake()
    {
        // Index 1 plays on open and index 0 on a finished hold, so two AudioSources are needed.
        buttonClick = GetComponents<AudioSource>();
        buttonClick[1].Play();
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler>();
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
		} else if (dh.currentType == 0) {
            if (dh.currentStage == 0 && dh.enemiesKilled == 29)
			{
				dh.desesrtLand.setStageStatus (1);
				dh.updateStatus ("DesertLand");
			} 
			else if(dh.currentStage == 1 && dh.enemiesKilled == 29)
			{
				dh.iceLand.setStageStatus (1);
				dh.updateStatus ("IceLand");
			}
		}

        // The counters are reset only after both checks have read them.
        dh.enemiesKilled = 0;
        dh.score = 0;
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
                buttonClick[0].Play();
                Application.LoadLevel("MainMenu");
            }

        }
    }
    public void continueEnter()
    {
        timer = 0;
        slider1Bool = true;
        slider1.SetActive(true);
    }
    public void continueExit()
    {
        timer = 0;
        slider1Bool = false;
        slider1.GetComponent<Slider>().value = timer;
        slider1.SetActive(false);
    }
}
