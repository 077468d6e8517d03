/*
 * Hurts the player on a fixed interval while the player stays inside this enemy's trigger collider
 * and the enemy is alive, with the effect depending on the game mode held by DataHandler.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    public float timeBetweenAttacks = 0.5f;
    public int attackDamage = 10;
    private DataHandler dh;
    Animator anim;
    GameObject player;
    PlayerHealth playerHealth;
    EnemyHealth enemyHealth;
    public int i;
    bool playerInRange;
    float timer;

    void Awake()
    {
        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = player.GetComponent<PlayerHealth>();
        enemyHealth = GetComponent<EnemyHealth>();
        anim = GetComponent<Animator>();
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == player)
        {
            playerInRange = true;
        }
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            playerInRange = false;
        }
    }


    void Update()
    {
        // The timer keeps counting while the player is away, so an attack can land on the very
        // frame the player comes in range.
        timer += Time.deltaTime;

        if (timer >= timeBetweenAttacks && playerInRange && enemyHealth.currentHealth > 0)
        {
            Attack();
        }
    }


    void Attack()
    {
        timer = 0f;
        // In story mode damage stops once the player's health reaches zero, and the animator is
        // told the player is dead instead.
        if (dh.currentType == 0)
        {
            if (playerHealth.currentHealth > 0)
            {
                playerHealth.TakeDamage(attackDamage);
            }
            else
            {
                
                anim.SetBool("PlayerDead", true);
            }
        }
        else
        {
            // In couch mode each hit costs the player 10 and deals 1000 to the enemy itself, which
            // kills any enemy whose starting health is at most 1000, so such an enemy attacks
            // once.
            playerHealth.TakeDamage(10);
            enemyHealth.TakeDamage(1000, new Vector3(0f, 0f, 0f));
        }
      


    }
}
