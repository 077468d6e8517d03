/*
 * Keeps the kill or score labels current from the shared data handler and, in kill mode, ends the
 * stage once 29 kills are reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
	private DataHandler dh;
    public Text curentkills;
    public Text curentkills1;
    public Text curentkills2;
    AudioSource winAudio;
    bool startTimer;
    float timer;

    /// <summary>
    /// Set in the inspector: 0 means kill mode and any other value means score mode. Update
    /// branches on this field, while Awake branches on dh.currentType.
    /// </summary>
    public int gameType;
       
    void Awake()
    {
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler>();
        if (dh.currentType == 0)
        {
            curentkills.text = "BUNNIES KILLED :" + dh.enemiesKilled + "/29";
        }
        else
        {
            // Score mode writes all three labels, so each of them must be assigned.
            curentkills.text = "Score :" + dh.score;
            curentkills1.text = "Score :" + dh.score;
            curentkills2.text = "Score :" + dh.score;
        }

    }
        
    void Update()
    {
        if (gameType == 0)
        {
			curentkills.text = "BUNNIES KILLED :" + dh.enemiesKilled + "/29";
            if (dh.enemiesKilled == 29)
            {
                dh.stopGamePlayMusic();
				Application.LoadLevel ("win");

            }
        }
        else
        {
            curentkills.text = "Score :" + dh.score;
            curentkills1.text = "Score :" + dh.score;
            curentkills2.text = "Score :" + dh.score;
        }
        
    }
   
    
}
