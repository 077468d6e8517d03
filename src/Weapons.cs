/*
 * Component that holds a weapon's name, damage and fire rate behind get/set pairs. The private
 * constructor passes its three arguments through the same setters.
 */
using UnityEngine;

public class Weapons : MonoBehaviour {

	string weaponName;
	int weaponDamage;
	int weaponFireRate;

	Weapons (string weaponName, int weaponDamage, int weaponFireRate)
	{
		setWeaponName (weaponName);
		setWeaponDamage (weaponDamage);
		setWeaponFireRate (weaponFireRate);
	}


	public void setWeaponName(string weaponName)
	{
		this.weaponName = weaponName;
	}

	public string getWeaponName()
	{
		return weaponName;
	}

	public void setWeaponDamage(int weaponDamage)
	{
		this.weaponDamage = weaponDamage;
	}

	public int getWeaponDamage()
	{
		return weaponDamage;
	}

	public void setWeaponFireRate(int weaponFireRate)
	{
		this.weaponFireRate = weaponFireRate;
	}

	public int getWeaponFireRate()
	{
		return weaponFireRate;
	}
}
