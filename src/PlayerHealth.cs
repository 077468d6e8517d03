/*
 * Tracks the player's health and shield, updates their sliders, flashes a damage overlay, applies
 * health and shield pickups on trigger contact, and ends the run at zero health. TakeDamage routes
 * each hit through decreaseShield first, so health only drops once the shield is already empty. A
 * hit larger than the remaining shield just empties it; the excess does not carry over to health.
 * Death disables movement, head tracking and shooting, stops the music through DataHandler, and
 * loads the Death scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
	public int startingHealth = 100;                            
	public int currentHealth;  
	public int startingShield;
	public int currentShield;
	public Slider healthSlider;   
	public Slider shieldSlider;
	public Slider healthSlider2;   
	public Slider healthSlider3;  
	public Image damageImage;                                   
	public float flashSpeed = 5f;                               
	public Color flashColor = new Color(1f, 0f, 0f, 0.1f);      
	
	
	PlayerMovement playerMovement;                              
	CardboardHead cardboardHead;
	GunShooting gunShooting;
	bool isDead;                                                
	bool damaged;                                               
	AudioSource playerHurt;  
	public DataHandler dh;
	public int i;
	
	
	void Awake ()
	{
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler> ();
		currentHealth = startingHealth;
		currentShield = startingShield;
		playerHurt = GetComponent <AudioSource> ();
		playerMovement = GetComponent <PlayerMovement> ();
		cardboardHead =  GameObject.FindGameObjectWithTag ("CardboardHeadController").GetComponent<CardboardHead>();
		gunShooting = GameObject.FindGameObjectWithTag ("GunBarrel").GetComponent<GunShooting>();
	}
	
	
	/// <summary>
	/// TakeDamage sets damaged, so the overlay shows flashColor for that one frame. Clearing the
	/// flag here then lets it fade toward clear on later frames.
	/// </summary>
	void Update ()
	{
		if (damaged) 
		{
			damageImage.color = flashColor;
		}
		else
		{
			damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
		}
		damaged = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "HealthPerk") {
			increaseHealth();
			other.gameObject.SetActive (false);
		}
		if (other.gameObject.tag == "ShieldPerk") {
			increaseShield();
			other.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Example: shield 0 and health 40 with a hit of 50 leaves health at -10 and calls Death. The
	/// isDead guard means Death runs only once.
	/// </summary>
	public void TakeDamage (int amount)
	{
		playerHurt.Play ();
		damaged = true;
		if (!decreaseShield (amount)) {
			currentHealth -= amount;
			healthSlider.value = currentHealth;
			
			// When i is 1, the two extra health sliders mirror the main one.
			if (i == 1)
			{
				healthSlider2.value = currentHealth;
				healthSlider3.value = currentHealth;
			}
			
			if (currentHealth <= 0 && !isDead) {
				Death ();
			}
		}
	}

	/// <summary>
	/// Adds 25 up to a cap of 100. For example, 60 becomes 85, 85 becomes 100, and 100 stays
	/// unchanged.
	/// </summary>
	public void increaseHealth()
	{
		if (currentHealth != 100 && currentHealth <= 75) {
			currentHealth+=25;
		} else if (currentHealth > 75 && currentHealth < 100) {
			currentHealth = 100;
		}
		healthSlider.value = currentHealth;
		if (i == 1) {
			healthSlider2.value = currentHealth;
			healthSlider3.value = currentHealth;
		}
	}

	public void increaseShield()
	{
		if (currentShield != 100 && currentShield <= 75) {
			currentShield+=25;
		} else if(currentShield > 75 && currentShield < 100) {
			currentShield = 100;
		}
		shieldSlider.value = currentShield;
	}

	/// <summary>
	/// Returns true if the shield absorbed the hit, even only partly. For example, shield 30 and a
	/// hit of 50 give shield 0, return true, and leave health untouched.
	/// </summary>
	public bool decreaseShield(int amount)
	{
		if (currentShield == 0) {
			return false;
		}
		if (currentShield > amount) {
			currentShield -= amount;
		} else {
			currentShield = 0;
		}
		shieldSlider.value = currentShield;
		return true;
	}
	
	
	void Death ()
	{
		isDead = true;                                                      
		playerMovement.enabled = false;
		cardboardHead.enabled = false;
		gunShooting.enabled = false;
		dh.stopGamePlayMusic ();
		Application.LoadLevel ("Death");
	}
}
