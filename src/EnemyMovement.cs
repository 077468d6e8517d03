/*
 * Sends the enemy's navigation agent toward the player each frame, halts it and switches its
 * animation while DataHandler reports a pause, and turns the agent off once the player or the
 * enemy has no health left.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    private Animator anim;
    PlayerHealth playerHealth;
    EnemyHealth enemyHealth;
    Transform target;
    GameObject player;
    NavMeshAgent nav;
    private DataHandler dh;
    bool pause;
    static bool speed = false;
    void Awake()
    {
        player = GameObject.FindGameObjectsWithTag("Player")[0];
        target = player.transform;
        nav = GetComponent<NavMeshAgent>();
        playerHealth = player.GetComponent<PlayerHealth>();
        enemyHealth = GetComponent<EnemyHealth>();
        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (dh.getGamePause())
        {
            anim.SetBool("pause", false);
            anim.SetBool("PlayerDead", true);
            if (nav.enabled) nav.Stop();
            // The local flag lets the resume branch run only once, on the first frame after the
            // pause ends.
            pause = true;
        }
        else if(!dh.getGamePause() && pause){
            anim.SetBool("PlayerDead", false);
            anim.SetBool("pause", true);
            if (nav.enabled) nav.Resume();
            pause = false;
        }
        if (playerHealth.currentHealth > 0 && enemyHealth.currentHealth > 0)
        {

            nav.SetDestination(target.position);
        }
        else
        {
            // Nothing here turns the agent back on, so the chase ends for good.
            nav.enabled = false;
        }
    }

    public void increaseSpeed()
    {
        // Each call adds 10 to the agent's speed.
        nav.speed = nav.speed + 10;
    }
}
