/*
 * Runs the in-game gaze menu for switching between three towers, returning to the main menu and
 * pausing. Gaze callbacks start or cancel a hold, and Update advances one shared timer, fills the
 * held control's slider and acts after one second. A tower switch activates the new tower, swaps
 * scenery sets on stage 0 and deactivates currentGameObject. The pause hold flips the shared pause
 * flag in dh.
 */
using UnityEngine;
using UnityEngine.UI;

public class towerController : MonoBehaviour
{
    public GameObject[] fenceSets;
    public GameObject[] treesSets;

    public GameObject slider1;
    public GameObject slider2;
	public GameObject slider3;
	public GameObject slider4;
    public GameObject slider5;

    public GameObject button1;
    public GameObject button2;
    public GameObject button3;

    /// <summary>
    /// Chosen in the inspector, this sets the tower the controller starts on: 0 for the pistol, 1
    /// for the shotgun and 2 for the machine gun.
    /// </summary>
    public int i;
    
    /// <summary>
    /// A local copy of the pause state that decides which way the next pause hold flips dh's flag
    /// and the label.
    /// </summary>
    bool pause;
    public Text pauseText;

    public GameObject pistol;
    public GameObject shotgun;
    public GameObject machineGun;

    public GameObject currentGameObject;
    AudioSource audio;
	private DataHandler dh;

    bool slider1Bool;
    bool slider2Bool;
    bool slider3Bool;
    bool slider4Bool;
    bool slider5Bool;
    float timer;

    void Awake() 
    {
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler>();
        audio = GetComponent<AudioSource>();
        // Buttons are hidden by starting tower: i = 0 hides buttons 1 and 3, i = 1 hides button 2,
        // and i = 2 hides buttons 1 and 3. Any other value changes nothing here.
        if(i == 0) 
        {
            button1.SetActive(false);
            button3.SetActive(false);
            currentGameObject = pistol;
        }
        else if (i == 1)
        {
            button2.SetActive(false);
            currentGameObject =shotgun;
        }
        else if (i == 2)
        {
            button3.SetActive(false);
            button1.SetActive(false);
            currentGameObject = machineGun;
        }
    }

    void Update()
    {

        // Tower holds advance only while the game is not paused. When it is paused the chain falls
        // through to the menu and pause holds, which still work, so the player can resume.
        if (slider1Bool && !dh.getGamePause())
        {
            timer += Time.deltaTime;
            if (timer <= 1f)
            {
                slider1.GetComponent<Slider>().value = timer;
            }
            else
            {
                // The flag is cleared so the switch fires once per hold; the gaze must leave and
                // re-enter to switch again.
                slider1Bool = false;
                audio.Play();
                totower1();
                timer = 0;
                slider1.GetComponent<Slider>().value = timer;
            }
        }
        else if (slider2Bool && !dh.getGamePause())
        {
            timer += Time.deltaTime;
            if (timer <= 1f)
            {
                slider2.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio.Play();
                totower2();
                slider2Bool = false;
                timer = 0;
                slider2.GetComponent<Slider>().value = timer;
            }

        }
        else if (slider3Bool && !dh.getGamePause())
        {
            timer += Time.deltaTime;
            if (timer <= 1f)
            {
                slider3.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio.Play();
                totower3();
                slider3Bool = false;
                timer = 0;
                slider3.GetComponent<Slider>().value = timer;
            }
        }
        else if (slider4Bool)
        {
            timer += Time.deltaTime;
            if (timer <= 1f)
            {
                slider4.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio.Play();

                // Same high-score rule as the death screen: only in score mode, and for stages 0–2
                // only when the current score beats the record. The score and kill counters are
                // not reset here.
                if (dh.currentType == 1)
                {
                    if (dh.currentStage == 0 && dh.greenLand.getStageHighScore() < dh.score)
                    {
                        dh.greenLand.setStageHighScore(dh.score);
                        dh.updateScore();
                    }
                    else if (dh.currentStage == 1 && dh.desesrtLand.getStageHighScore() < dh.score)
                    {
                        dh.desesrtLand.setStageHighScore(dh.score);
                        dh.updateScore();
                    }
                    else if (dh.currentStage == 2 && dh.iceLand.getStageHighScore() < dh.score)
                    {
                        dh.iceLand.setStageHighScore(dh.score);
                        dh.updateScore();
                    }
                }
                Application.LoadLevel("MainMenu");
                slider4Bool = false;
                timer = 0;
                slider4.GetComponent<Slider>().value = timer;
            }
        }
        else if (slider5Bool)
        {
            timer += Time.deltaTime;
            if (timer <= 1f)
            {
                slider5.GetComponent<Slider>().value = timer;
            }
            else
            {
                audio.Play();
                // Each completed hold flips pause: the first sets dh's flag and relabels the
                // button to resume, and the next one clears it again.
                if (!pause)
                {
					dh.setGamePause (true);
                    pauseText.text = "Resume Game";
                    pause = true;
                }
                else
                {
					dh.setGamePause (false);
                    pauseText.text = "Pause Game";
                    pause = false;
                }
                slider5Bool = false;
                timer = 0;
                slider5.GetComponent<Slider>().value = timer;
            }
        }
    }

    /// <summary>
    /// Each Enter method zeroes the shared timer, flags its control and shows its slider. The
    /// matching Exit clears the flag, empties the slider and hides it, so looking away before one
    /// second cancels the action.
    /// </summary>
    public void t1Enter()
    {
        timer = 0;
        slider1Bool = true;
        slider1.SetActive(true);
    }
    public void t1Exit()
    {
        timer = 0;
        slider1Bool = false;
        slider1.GetComponent<Slider>().value = timer;
        slider1.SetActive(false);
    }

    public void t2Enter()
    {
        timer = 0;
        slider2Bool = true;
        slider2.SetActive(true);
    }

    public void t2Exit()
    {
        timer = 0;
        slider2Bool = false;
        slider2.GetComponent<Slider>().value = timer;
        slider2.SetActive(false);
    }

    public void t3Enter()
    {
        timer = 0;
        slider3Bool = true;
        slider3.SetActive(true);
    }

    public void t3Exit()
    {
        timer = 0;
        slider3Bool = false;
        slider3.GetComponent<Slider>().value = timer;
        slider3.SetActive(false);
    }

    public void mEnter()
    {
        timer = 0;
        slider4Bool = true;
        slider4.SetActive(true);
    }

    public void mExit()
    {
        timer = 0;
        slider4Bool = false;
        slider4.GetComponent<Slider>().value = timer;
        slider4.SetActive(false);
    }

    public void pEnter()
    {
        timer = 0;
        slider5Bool = true;
        slider5.SetActive(true);
    }

    public void pExit()
    {
        timer = 0;
        slider5Bool = false;
        slider5.GetComponent<Slider>().value = timer;
        slider5.SetActive(false);
    }


    /// <summary>
    /// On stage 0 the shotgun shows tree and fence sets 1 and 2 and hides 0 and 3; other stages
    /// leave the scenery alone. The new tower is activated before currentGameObject, which none of
    /// these methods reassign, is hidden.
    /// </summary>
    void totower2()
    {
        shotgun.SetActive(true);
        if (dh.currentStage == 0)
        {
            treesSets[2].SetActive(true);
            fenceSets[2].SetActive(true);

            treesSets[3].SetActive(false);
            fenceSets[3].SetActive(false);

            treesSets[0].SetActive(false);
            fenceSets[0].SetActive(false);

            treesSets[1].SetActive(true);
            fenceSets[1].SetActive(true);
        }

        currentGameObject.SetActive(false);
    }

    /// <summary>
    /// Pistol: on stage 0, sets 0 and 1 are shown and sets 2 and 3 are hidden.
    /// </summary>
    void totower1()
    {
        pistol.SetActive(true);
        if (dh.currentStage == 0)
        {
            treesSets[2].SetActive(false);
            fenceSets[2].SetActive(false);

            treesSets[3].SetActive(false);
            fenceSets[3].SetActive(false);

            treesSets[0].SetActive(true);
            fenceSets[0].SetActive(true);

            treesSets[1].SetActive(true);
            fenceSets[1].SetActive(true);
        }
        currentGameObject.SetActive(false);
    }

    /// <summary>
    /// Machine gun: on stage 0, sets 2 and 3 are shown and sets 0 and 1 are hidden, so treesSets
    /// and fenceSets need four entries there.
    /// </summary>
    void totower3()
    {
        machineGun.SetActive(true);
        if (dh.currentStage == 0)
        {
            treesSets[2].SetActive(true);
            fenceSets[2].SetActive(true);

            treesSets[3].SetActive(true);
            fenceSets[3].SetActive(true);

            treesSets[0].SetActive(false);
            fenceSets[0].SetActive(false);

            treesSets[1].SetActive(false);
            fenceSets[1].SetActive(false);
        }
        currentGameObject.SetActive(false);
    }
  
   
   


}
