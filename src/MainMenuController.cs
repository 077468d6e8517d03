/*
 * Drives the menu by hold-to-select: an enter handler zeroes the shared timer and raises one flag,
 * and Update fills that button's slider as the timer runs. After 2 seconds for the mode and back
 * buttons, or 3 seconds for stage and exit buttons, the action runs, while an exit handler clears
 * the flag and empties the slider. Choosing a mode stores it in DataHandler and swaps the mode
 * buttons for the stage buttons, whose labels, lock icons and high scores come from the stage data
 * DataHandler loaded. Holding a stage sets the stage index and loads the matching scene for the
 * chosen mode.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public int gameType;
    public GameObject storyMode;
    public GameObject couchMode;
    public GameObject Exit;
    public GameObject back;
    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject slider1;
    public GameObject slider2;
    public GameObject slider3;
    public GameObject slider4;
    public GameObject slider5;
    public GameObject slider6;
    public GameObject slider7;
    public GameObject stage1Lock;
    public GameObject stage2Lock;
    public Text stage1Text;
    public Text stage2Text;
    public Text stage3Text;
    public Text stage1HighScore;
    public Text stage2HighScore;
    public Text stage3HighScore;
    private AudioSource buttonClick;
    private DataHandler dh;
    /// <summary>
    /// Only one flag is acted on per frame, checked in order from slider1 to slider7, and all of
    /// them share one timer.
    /// </summary>
    private bool slider1Bool;
    private bool slider2Bool;
    private bool slider3Bool;
    private bool slider4Bool;
    private bool slider5Bool;
    private bool slider6Bool;
    private bool slider7Bool;
    private float timer;

    private MainMenuController()
    {
    }

    void Awake()
    {
        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
        buttonClick = GetComponent<AudioSource>();
        // Stopping then starting leaves source 0 playing and source 1 silent, whatever was playing
        // before.
        dh.stopMusic();
        dh.playMusic();
    }

    // Update is called once per frame
    void Update()
    {
        if (slider1Bool)
        {
            timer = timer + Time.deltaTime;
            // The slider value tracks seconds held, from 0 up to the 2-second limit.
            if (timer <= 2f)
            {
                slider1.GetComponent<Slider>().value = timer;
            }
            else
            {
                // The mode must be stored before mainButtonClicked, because scores reads it to
                // decide whether to show high scores.
                dh.currentType = 0;
                mainButtonClicked();
            }
        }
        else if (slider2Bool)
        {
            timer = timer + Time.deltaTime;
            if (timer <= 2f)
            {
                slider2.GetComponent<Slider>().value = timer;
            }
            else
            {
                dh.currentType = 1;
                mainButtonClicked();
            }
        }
        else if (slider3Bool)
        {
            timer = timer + Time.deltaTime;
            if (timer <= 2f)
            {
                slider3.GetComponent<Slider>().value = timer;
            }
            else
            {
                backButtonClicked();
            }
        }
        else if (slider4Bool)
        {
            timer = timer + Time.deltaTime;
            // Stage and exit buttons need 3 seconds held rather than 2.
            if (timer <= 3f)
            {
                slider4.GetComponent<Slider>().value = timer;
            }
            else
            {
                // The stage index set here is what DataHandler.updateScore later maps to a stage
                // name.
                dh.currentStage = 0;
                loadLevel1();
            }
        }
        else if (slider5Bool)
        {
            timer = timer + Time.deltaTime;
            if (timer <= 3f)
            {
                slider5.GetComponent<Slider>().value = timer;
            }
            else
            {
                dh.currentStage = 1;
                loadLevel2();
            }
        }
        else if (slider6Bool)
        {
            timer = timer + Time.deltaTime;
            if (timer <= 3f)
            {
                slider6.GetComponent<Slider>().value = timer;
            }
            else
            {
                dh.currentStage = 2;
                loadLevel3();
            }
        }
        else if (slider7Bool)
        {
            timer = timer + Time.deltaTime;
            if (timer <= 3f)
            {
                slider7.GetComponent<Slider>().value = timer;
            }
            else
            {
                buttonClick.Play();
                Application.Quit();
            }
        }
    }

    public void mainButtonClicked()
    {
        buttonClick.Play();
        // Clears every flag and slider so a hold in progress does not carry into the new panel and
        // the action fires only once.
        reset();
        storyMode.SetActive(false);
        couchMode.SetActive(false);
        Exit.SetActive(false);
        back.SetActive(true);
        stage1.SetActive(true);
        stage2.SetActive(true);
        stage3.SetActive(true);
        // Labels and lock icons must be set before the stage buttons are used, since locked stages
        // refuse to start a hold.
        lockedOrNot();
        scores();
        buttonClick.Play();
    }

    /// <summary>
    /// Returns from the stage panel to the mode panel, undoing what mainButtonClicked shows and
    /// hides.
    /// </summary>
    public void backButtonClicked()
    {
        reset();
        back.SetActive(false);
        stage1.SetActive(false);
        stage2.SetActive(false);
        stage3.SetActive(false);
        storyMode.SetActive(true);
        couchMode.SetActive(true);
        Exit.SetActive(true);
        buttonClick.Play();
    }

    /// <summary>
    /// Picks a tutorial scene while DesertLand is still locked, and the full first level otherwise,
    /// for story (type 0) or couch mode.
    /// </summary>
    public void loadLevel1()
    {
        buttonClick.Play();
        dh.stopMusic();
        if (dh.currentType == 0)
        {
            if (dh.desesrtLand.getStageStatus() == 0)
            {
                Application.LoadLevel("storyModeTutorial");
            } else
            {
                Application.LoadLevel("Level1OptimizedV2");
            }
        }
        else
        {
            if (dh.desesrtLand.getStageStatus() == 0)
            {
                Application.LoadLevel("couchModeTutorial");
            }
            else
            { 
                 Application.LoadLevel("Level1CouchOptimizedV2");
            }
        }
    }

    /// <summary>
    /// There is no lock check here; a locked stage never gets this far because stage2Enter and
    /// stage3Enter refuse to start the hold.
    /// </summary>
    public void loadLevel2()
    {
        buttonClick.Play();
        dh.stopMusic();
        if (dh.currentType == 0)
        {
            Application.LoadLevel("level2");
        }
        else
        {
            Application.LoadLevel("level2Couch");
        }
    }

    public void loadLevel3()
    {
        buttonClick.Play();
        dh.stopMusic();
        if (dh.currentType == 0)
        {
            Application.LoadLevel("level3");
        }
        else
        {
            Application.LoadLevel("level3Couch");
        }
    }

    public void storyEnter()
    {
        timer = 0f;
        slider1Bool = true;
        // Shows the slider that fills while the pointer stays on the button.
        slider1.SetActive(true);
    }

    public void storyExit()
    {
        timer = 0f;
        slider1Bool = false;
        // The value is zeroed before hiding so the slider starts empty the next time it is shown.
        slider1.GetComponent<Slider>().value = timer;
        slider1.SetActive(false);
    }

    public void couchEnter()
    {
        timer = 0f;
        slider2Bool = true;
        slider2.SetActive(true);
    }

    public void couchExit()
    {
        timer = 0f;
        slider2Bool = false;
        slider2.GetComponent<Slider>().value = timer;
        slider2.SetActive(false);
    }

    public void backEnter()
    {
        timer = 0f;
        slider3Bool = true;
        slider3.SetActive(true);
    }

    public void backExit()
    {
        timer = 0f;
        slider3Bool = false;
        slider3.GetComponent<Slider>().value = timer;
        slider3.SetActive(false);
    }

    public void exitEnter()
    {
        timer = 0f;
        slider7Bool = true;
        slider7.SetActive(true);
    }

    public void exitExit()
    {
        timer = 0f;
        slider7Bool = false;
        slider7.GetComponent<Slider>().value = timer;
        slider7.SetActive(false);
    }

    public void stage1Enter()
    {
        timer = 0f;
        slider4Bool = true;
        slider4.SetActive(true);
    }

    public void stage1Exit()
    {
        timer = 0f;
        slider4Bool = false;
        slider4.GetComponent<Slider>().value = timer;
        slider4.SetActive(false);
    }

    /// <summary>
    /// A locked stage (status 0) does not raise its flag, so its slider never fills.
    /// </summary>
    public void stage2Enter()
    {
        if(dh.desesrtLand.getStageStatus() != 0)
        {
            timer = 0f;
            slider5Bool = true;
            slider5.SetActive(true);
        }
    }

    public void stage2Exit()
    {
        if (dh.desesrtLand.getStageStatus() != 0)
        {
            timer = 0f;
            slider5Bool = false;
            slider5.GetComponent<Slider>().value = timer;
            slider5.SetActive(false);
        }
    }

    public void stage3Enter()
    {
        if (dh.iceLand.getStageStatus() != 0)
        {
            timer = 0f;
            slider6Bool = true;
            slider6.SetActive(true);
        }
    }

    public void stage3Exit()
    {
        if (dh.desesrtLand.getStageStatus() != 0)
        {
            timer = 0f;
            slider6Bool = false;
            slider6.GetComponent<Slider>().value = timer;
            slider6.SetActive(false);
        }
    }

    /// <summary>
    /// Drops every hold, zeroes the timer, and empties and hides all seven sliders.
    /// </summary>
    public void reset()
    {
        slider1Bool = false;
        slider2Bool = false;
        slider3Bool = false;
        slider4Bool = false;
        slider5Bool = false;
        slider6Bool = false;
        slider7Bool = false;
        timer = 0f;
        slider1.GetComponent<Slider>().value = timer;
        slider2.GetComponent<Slider>().value = timer;
        slider3.GetComponent<Slider>().value = timer;
        slider4.GetComponent<Slider>().value = timer;
        slider5.GetComponent<Slider>().value = timer;
        slider6.GetComponent<Slider>().value = timer;
        slider7.GetComponent<Slider>().value = timer;
        slider1.SetActive(false);
        slider2.SetActive(false);
        slider3.SetActive(false);
        slider4.SetActive(false);
        slider5.SetActive(false);
        slider6.SetActive(false);
        slider7.SetActive(false);
    }

    /// <summary>
    /// Tags the second and third stage buttons "Locked" or "MenuButtons" by their status and shows
    /// or hides their lock icons.
    /// </summary>
    private void loadLevelStats()
    {
        if (dh.desesrtLand.getStageStatus() == 0)
        {
            print("here");
            stage2.tag = "Locked";
            // stage1Lock is the icon over the second stage button and stage2Lock the one over the
            // third.
            stage1Lock.SetActive(true);
        }
        else
        {
            stage2.tag = "MenuButtons";
            stage1Lock.SetActive(false);
        }
        if (dh.iceLand.getStageStatus() == 0)
        {
            stage3.tag = "Locked";
            stage2Lock.SetActive(true);
        }
        else
        {
            stage3.tag = "MenuButtons";
            stage2Lock.SetActive(false);
        }
    }

    /// <summary>
    /// Labels the stage buttons with stage names, or "LOCKED" for a stage whose status is 0, and
    /// sets the matching lock icons.
    /// </summary>
    private void lockedOrNot()
    {
        stage1Text.text = dh.greenLand.getStageName();
        if (dh.desesrtLand.getStageStatus() != 0)
        {
            stage1Lock.SetActive(false);
            stage2Text.text = dh.desesrtLand.getStageName();

        }
        else
        {
            stage1Lock.SetActive(true);
            stage2Text.text = "LOCKED";
        }

        if (dh.iceLand.getStageStatus() != 0)
        {
            stage2Lock.SetActive(false);
            stage3Text.text = dh.iceLand.getStageName();
        }
        else
        {
            stage2Lock.SetActive(true);
            stage3Text.text = "LOCKED";
        }
    }

    /// <summary>
    /// High scores appear only in couch mode (type 1); in story mode the labels are blanked.
    /// </summary>
    private void scores()
    {
        if (dh.currentType == 1)
        {
            stage1HighScore.text = "HIGH SCORE : " + dh.greenLand.getStageHighScore();
            stage2HighScore.text = "HIGH SCORE : " + dh.desesrtLand.getStageHighScore();
            stage3HighScore.text = "HIGH SCORE : " + dh.iceLand.getStageHighScore();

        }
        else
        {
            stage1HighScore.text = string.Empty;
            stage2HighScore.text = string.Empty;
            stage3HighScore.text = string.Empty;
        }
    }
}
