/*
 * Fires a hitscan shot when other code has set the shoot flag, the fire interval has passed and
 * the game is not paused. The target point and the enemy object are also supplied from outside
 * through setters before each shot. Shoot draws the line to that point, plays the effects and
 * damages the enemy if it has an EnemyHealth, and Update hides the line and light a short time
 * after each shot.
 */
using UnityEngine;

public class GunShooting : MonoBehaviour {

    public int damage = 20;
    public float timeBetweenBullets = 0.9f;
    public float effectsDisplayTime = 0.1f;
    private DataHandler dh;
    private float timer;
    ParticleSystem gunParticles;
    LineRenderer gunLine;
    Light gunLight;
    AudioSource gunAudio;
    private bool shoot;
    Vector3 lineRendererDestination;
    EnemyHealth enemyHealth;
    private Animator gunAnim;
    public GameObject gun;
    void Awake () {
        gunParticles = GetComponent<ParticleSystem>();
        gunLine = GetComponent<LineRenderer>();
        gunLight = GetComponent<Light>();
        gunAudio = GetComponent<AudioSource>();
        gunAnim = GetComponentInParent<Animator>();
        dh = GameObject.FindGameObjectWithTag("DataHandler").GetComponent<DataHandler>();
    }
	
	// Update is called once per frame
	void Update () {
        timer = timer +  Time.deltaTime;
        if(getShoot() && timer >= timeBetweenBullets && !dh.getGamePause())
        {
            Shoot();
        }

        // With the defaults the effects stay on for 0.9 × 0.1 = 0.09 seconds, then switch off.
        if(timer >= timeBetweenBullets * effectsDisplayTime)
        {
            DisableEffects();
        }
    }

    public void DisableEffects()
    {
        
        gunLine.enabled = false;
        gunLight.enabled = false;
    }

    public void Shoot()
    {
        timer = 0f;
        gunLight.enabled = true;
        gunAudio.Play();
        // Stopping first restarts the particles even if the last burst is still playing.
        gunParticles.Stop();
        gunParticles.Play();
        gunLine.enabled = true;
        gunLine.SetPosition(0, transform.position);
        Vector3 hitPoint = getLineRendererDestiantion();
        // The stored enemy is used without a check, so setEnemy must have given an object before
        // shooting; an object without EnemyHealth still gets the line drawn but takes no damage.
        enemyHealth = getEnemy().GetComponent<EnemyHealth>();
        gunLine.SetPosition(1, hitPoint);
        if (enemyHealth != null)
        {
            enemyHealth.TakeDamage(damage, hitPoint);
        }
    }

    public void setShoot(bool shoot)
    {
        this.shoot = shoot;
    }

    public bool getShoot()
    {
        return shoot;
    }

    public void setLineRendererDestination(Vector3 lineRendererDestiantion)
    {
        this.lineRendererDestination = lineRendererDestiantion;
    }

    public Vector3 getLineRendererDestiantion()
    {
        return this.lineRendererDestination;
    }

    GameObject enemy;
    public void setEnemy(GameObject enemy)
    {
        this.enemy = enemy;
    }

    public GameObject getEnemy()
    {
        return this.enemy;
    }

   
}
