/*
 * Tracks an enemy's health, tints its second material redder as health falls, and on reaching zero
 * marks it dead and credits DataHandler with either a kill or score, by mode. Once StartSinking is
 * called it lowers the body each frame and destroys it two seconds later.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float startingHealth;
    public float currentHealth;
    public float sinkSpeed = 2.5f;
    public int scroeValue = 10;
    ParticleSystem hitParticles;
    CapsuleCollider capsuleCollider;
    private SkinnedMeshRenderer smr;
    private Material[] mat;
    bool isDead;
    bool isSinking;
    private DataHandler dh;
    AudioSource[] hurt;
    private Animator anim;
    public int gameType;

    void Awake()
    {
        anim = GetComponent<Animator>();
        hurt = GetComponents<AudioSource>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        hitParticles = GetComponentInChildren<ParticleSystem>();
        hitParticles.playOnAwake = false;
        hitParticles.enableEmission = true;
        currentHealth = startingHealth;
        smr = GetComponentInChildren<SkinnedMeshRenderer>();
        mat = smr.materials;
        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
    }

    void Update()
    {
        if (isSinking)
        {
            transform.Translate(-Vector3.up * sinkSpeed * Time.deltaTime);
        }
    }

    public void TakeDamage(int amount, Vector3 hitPoint)
    {
        // Hits on a dead enemy are ignored, so Death runs only once.
        if (isDead)
            return;

        hitParticles.transform.position = hitPoint;
        hitParticles.Play();
        currentHealth = currentHealth - amount;
        // Example: starting health 100 after three hits of 20 leaves 40, in the 25 to 50 band and
        // the middle tint; at 75 or above, or below 0, the colour is left as it is.
        float percentage = (currentHealth / startingHealth) * 100;
        if (percentage >= 50f && percentage < 75f)
        {
            // Needs at least two materials on the skinned mesh.
            mat[1].color = new Color32(255,175,175,255);
        }
        else if (percentage >= 25f && percentage < 50f)
        {
            mat[1].color = new Color32(255, 75, 75, 255);
        }
        else if (percentage >= 0f && percentage < 25f)
        {
            mat[1].color = new Color32(255, 0, 0, 255);
        }
        if (currentHealth <= 0)
        {
            
                Death();
        }

    }

    void Death()
    {
        isDead = true;
        // As a trigger the body stops physically blocking other colliders while the death
        // animation plays.
        capsuleCollider.isTrigger = true;
        // Uses the second audio source on this object.
        hurt[1].Play();
        if (dh.currentType == 0)
        {
            dh.enemiesKilled++;
        }
        else
        {
            dh.score = dh.score + 5;
        }

        anim.SetTrigger("Dead");
    }


    public void StartSinking()
    {
        // Turning off the agent and physics lets Update's Translate lower the body without
        // anything pushing it back.
        GetComponent<NavMeshAgent>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
        isSinking = true;
        Destroy(gameObject, 2f);
    }
}
