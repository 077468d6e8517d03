/*
 * Stores an enemy's name, health, speed, attack speed and attack damage, filled through the
 * private constructor and read back through getters.
 */
using UnityEngine;

public class Enemys : MonoBehaviour {

    private string enemyName;
    private int enemyHealth;
    private int enemySpeed;
    private int enemyAttackSpeed;
    private int enemyAttackDamage;

    private Enemys(string enemyName, int enemyHealth, int enemySpeed, int enemyAttackSpeed, int enemyAttackDamage) {
        setEnemyName(enemyName);
        setEnemyHealth(enemyHealth);
        setEnemySpeed(enemySpeed);
        setEnemyAttackSpeed(enemyAttackSpeed);
        setEnemyAttackDamage(enemyAttackDamage);
    }

    public void setEnemyName(string enemyName) {
        this.enemyName = enemyName;
    }

    public string getEnemyName() {
        return enemyName;
    }

    public void setEnemyHealth(int enemyHealth) {
        this.enemyHealth = enemyHealth;
    }

    public int getEnemyHealth() {
        return enemyHealth;
    }

    public void setEnemySpeed(int enemySpeed) {
        this.enemySpeed = enemySpeed;
    }

    /// <summary>
    /// The argument is ignored; the stored speed is returned.
    /// </summary>
    public int getEnemySpeed(int enemySpeed) {
        return this.enemySpeed;
    }

    public void setEnemyAttackSpeed(int enemyAttackSpeed) {
        this.enemyAttackSpeed = enemyAttackSpeed;
    }

    public int getEnemyAttackSpeed() {
        return enemyAttackSpeed;
    }

    public void setEnemyAttackDamage(int enemyAttackDamage) {
        this.enemyAttackDamage = enemyAttackDamage;
    }

    public int getEnemyAttackDamage() {
        return enemyAttackDamage;
    }
}
