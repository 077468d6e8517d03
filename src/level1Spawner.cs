/*
 * Spawns nine scripted waves of enemies at fixed spawn points. Leaving a tagged trigger zone arms
 * its wave once, and Update then runs the lowest-numbered armed wave, one enemy at a time,
 * whenever the shared timer passes timeBetween. The index i into spawnLocations carries over
 * between waves, and each wave ends by leaving i at the first point of the next, so the waves are
 * laid out to run in order. The waves hold 3, 4, 5, 2, 6, 1, 1, 1 and 6 enemies, 29 in all, which
 * is the kill target the score display checks.
 */
using UnityEngine;

public class level1Spawner : MonoBehaviour
{
    private DataHandler dh;

    /// <summary>
    /// Indexes 0–2 are used; enemies[2] appears only in wave four on stage 2 and at point 14 in
    /// wave nine.
    /// </summary>
    public GameObject[] enemies;
    /// <summary>
    /// Points 0 to 14 are used, so at least fifteen entries are needed.
    /// </summary>
    public GameObject[] spawnLocations;

    GameObject[] enemyClones;

    bool spawn1;
    bool spawn2;
    bool spawn3;
    bool spawn4;
    bool spawn5;
    bool spawn6;
    bool spawn7;
    bool spawn8;
    bool spawn9;

    /// <summary>
    /// This starts at 0, so the first armed wave spawns on the next frame; most waves set it to 2.5
    /// seconds after each spawn.
    /// </summary>
    double timeBetween;

    /// <summary>
    /// The current spawn point is shared by all waves and is never reset between them.
    /// </summary>
    int i;

    int enemyCount;

    /// <summary>
    /// Each flag latches once its trigger fires, so a zone arms its wave only once.
    /// </summary>
    int flag1;
    int flag2;
    int flag3;
    int flag4;
    int flag5;
    int flag6;
    int flag7;
    int flag8;
    int flag9;

    /// <summary>
    /// Seconds since the last spawn; it keeps counting while no wave runs.
    /// </summary>
    float timer;

    void Awake()
    {

        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();

    }
    void Update()
    {
      
        // Only one branch runs per frame, so a later armed wave waits until every earlier one has
        // finished.
        timer += Time.deltaTime;
        if (spawn1 && timer > timeBetween)
        {
            spawnOne();
        }
        else if (spawn2 && timer > timeBetween)
        {
            spawnTwo();
        }
        else if (spawn3 && timer > timeBetween)
        {
            spawnThree();
        }
        else if (spawn4 && timer > timeBetween) 
        {
            spawnFour();
        }
        else if (spawn5 && timer > timeBetween) 
        {
            spawnFive();
        }
        else if (spawn6 && timer > timeBetween) 
        {
            spawnSix();
        }
        else if (spawn7 && timer > timeBetween) 
        {
            spawnSeven();
        }
        else if (spawn8 && timer > timeBetween) 
        {
            spawnEight();
        }      
        else if (spawn9 && timer > timeBetween)
        {
            spawnNine();
        }
    }

    /// <summary>
    /// Uses exit rather than enter, so a wave arms when the collider leaves the zone; several zones
    /// can be armed at once and are then served lowest first.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "spawnTriger1" && flag1 == 0 )
        {
            flag1 = 1;
            spawn1 = true;
     
        }
        if (other.gameObject.tag == "spawnTriger2" && flag2 == 0)
        {
            flag2 = 1;
            spawn2 = true;
        }
        if (other.gameObject.tag == "spawnTriger3" && flag3 == 0)
        {
            flag3 = 1;
            spawn3 = true;
        }
        if (other.gameObject.tag == "spawnTriger4" && flag4 == 0)
        {
            flag4 = 1;
            spawn4 = true;
        }
        if (other.gameObject.tag == "spawnTriger5" && flag5 == 0)
        {
            flag5 = 1;
            spawn5 = true;
        }
        if (other.gameObject.tag == "spawnTriger6" && flag6 == 0)
        {
            flag6 = 1;
            spawn6 = true;
        }
        if (other.gameObject.tag == "spawnTriger7" && flag7 == 0)
        {
            flag7 = 1;
            spawn7 = true;
        }
        if (other.gameObject.tag == "spawnTriger8" && flag8 == 0)
        {
            flag8 = 1;
            spawn8 = true;
        }
		if (other.gameObject.tag == "spawnTriger9" && flag9 == 0)
		{
			flag9 = 1;
			spawn9 = true;
		}
    }

    /// <summary>
    /// Wave one starts at i = 0 and spawns at points 0, 1, 0 (three enemies), then leaves i at 2.
    /// Point 0 always gets enemies[0] facing 270°, and point 1 gets enemies[0] on stage 0 and
    /// enemies[1] on stages 1 and 2.
    /// </summary>
    void spawnOne() 
    { 
        if( i == 0)
        {
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
        }
        else if(dh.currentStage==0)
        { 
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
        else if(dh.currentStage==1 || dh.currentStage == 2)
        {
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
        
        enemyCount++;
        
        // After the first spawn the count is 1, so i becomes 1; after the second it is 2, so i
        // goes back to 0.
        if(enemyCount == 2) 
        {       
            i=0;
        }
        else
        {
            i=1;
        }
        if(enemyCount==3)
        {
            spawn1=false;
            enemyCount=0;
            i = 2;
            timeBetween = 0;
        }
        // The gap is reset even on the last spawn, so the next armed wave also waits 2.5 seconds.
        timer=0;
        timeBetween=2.5;
    }

    /// <summary>
    /// Wave two expects i = 2, spawns at points 2, 3, 2, 3 and leaves i at 4. Point 2 faces 270°
    /// and uses enemies[1] only on stage 2, while point 3 faces 180° and picks its enemy by stage
    /// as wave one does.
    /// </summary>
    void spawnTwo() 
    {

        if( i == 2)
        {
            if(dh.currentStage==2)
            {
                Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
            }
            else
            {
                Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
            }
        }
        else if(dh.currentStage==0)
        { 
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
        else if(dh.currentStage==1 || dh.currentStage == 2)
        {
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
            
        enemyCount++;
        
        if(enemyCount == 1 || enemyCount == 3) 
        {       
            i=3;
        }
        else
        {
            i=2;
        }
        if(enemyCount==4)
        {
            spawn2=false;
            enemyCount=0;
            i = 4;
            timeBetween = 0;
        }
        timer=0;
        timeBetween=2.5;

    }

    /// <summary>
    /// Wave three alternates points 4, 5, 4, 5, 4 for five enemies; after the fifth, i is set to 5
    /// and then overridden to 6 by the end check.
    /// </summary>
    void spawnThree()
    {
        if( i == 4)
        {
            if(dh.currentStage==2)
            {
                Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
            }
            else
            {
                Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
            }
        }
        else if(dh.currentStage==0)
        { 
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
        else if(dh.currentStage==1 || dh.currentStage == 2)
        {
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }
            
        enemyCount++;
        
        if(enemyCount == 1 || enemyCount == 3 || enemyCount == 5) 
        {       
            i=5;
        }
        else
        {
            i=4;
        }
        if(enemyCount==5)
        {
            spawn3=false;
            enemyCount=0;
            i = 6;
            timeBetween = 0;
        }
        timer=0;
        timeBetween=2.5;
    }

    /// <summary>
    /// Wave four places both of its enemies at point 6, since i does not change between them, then
    /// moves i to 7.
    /// </summary>
    void spawnFour()
    {
        if(dh.currentStage==2)
        {
            
            Instantiate(enemies[2],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
        }
        else
        {
            
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));    
        }
        enemyCount++;

        if(enemyCount==2)
        {
            spawn4=false;
            enemyCount=0;
            i=7;
            timeBetween = 0;
        }
        timeBetween =2.5;
        timer=0;
    }

    /// <summary>
    /// Wave five alternates points 7 and 8 three times for six enemies and leaves i at 9; point 7
    /// always uses enemies[0].
    /// </summary>
    void spawnFive()
    {
        if ( i == 7)
        {
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
        }
        else if(dh.currentStage==0)
        { 
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));            
        }
        else if(dh.currentStage==1 || dh.currentStage == 2)
        {
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));            
        }
        enemyCount++;
        
        if(enemyCount == 2 || enemyCount == 4) 
        {       
            i=7;
        }
        else
        {
            i=8;
        }
        if(enemyCount==6)
        {
            spawn5=false;
            enemyCount=0;
            i = 9;
            timeBetween=0;
        }
        timer=0;
        timeBetween=2.5;
    }

    /// <summary>
    /// Waves six to eight each spawn one enemy, at points 9, 10 and 11, and step i on. They reset
    /// only timer, so the gap before them is whatever timeBetween the last wave left.
    /// </summary>
    void spawnSix()
    {
        if(dh.currentStage==2)
        {
           
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
        }
        else
        {
          
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0)); 
        }
        enemyCount++;
        if(enemyCount==1)
        {
            spawn6=false;
            enemyCount=0;
            i = 10;
        }
        timer=0;
    }

    void spawnSeven()
    {
        if(dh.currentStage==2)
        {
           
            Instantiate(enemies[1],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0));
        }
        else
        {
          
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 270, 0)); 
        }
        enemyCount++;
        if(enemyCount==1)
        {
            spawn7=false;
            enemyCount=0;
            i = 11;
        }
        timer=0;
    }

    /// <summary>
    /// Wave eight ignores the stage and faces its enemy along 0°.
    /// </summary>
    void spawnEight()
    {
      
        Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 0, 0)); 

        enemyCount++;
        if(enemyCount==1)
        {
            spawn8=false;
            enemyCount=0;
            i = 12;
        }
        timer=0;
    }

    /// <summary>
    /// Wave nine cycles points 12, 13, 14 twice. Each enemy at point 14 is enemies[2] facing 0°,
    /// and the others are enemies[0] facing 180°. The wave ends with i at 16, which no wave reads.
    /// </summary>
    void spawnNine()
    {
        if(i == 14) 
        {
            Instantiate(enemies[2],spawnLocations[i].transform.position,Quaternion.Euler(0, 0, 0));
        }
        else
        {
            Instantiate(enemies[0],spawnLocations[i].transform.position,Quaternion.Euler(0, 180, 0));
        }

        enemyCount++;
        // A count of 2 or 5 leads to point 14, 1 or 4 leads to 13, and 3 or 6 leads back to 12.
        if(enemyCount==2 || enemyCount == 5)
        {
            i = 14;
        }
        else if(enemyCount==1 || enemyCount == 4)
        {
            i =13;
        }
        else 
        {
            i = 12;
        }
        if(enemyCount==6)
        {
            spawn9=false;
            enemyCount=0;
            i = 16;
            timeBetween = 0;
        }
        timer=0;
        timeBetween = 2.5;
    }
}
