/*
 * Component that holds a perk's name and integer value, read and written through public get/set
 * pairs.
 */
using UnityEngine;

public class Perks : MonoBehaviour {

	string perkName;
	int perkValue;

	Perks (string perkName, int perkValue)
	{
		setPerkName (perkName);
		setPerkValue (perkValue);
	}


	public void setPerkName(string perkName)
	{
		this.perkName = perkName;
	}

	public string getPerkName()
	{
		return perkName;
	}

	public void setPerkValue(int perkValue)
	{
		this.perkValue = perkValue;
	}

	public int getPerkValue()
	{
		return perkValue;
	}


}
