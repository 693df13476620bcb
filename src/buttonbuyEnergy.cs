using UnityEngine;

/// <summary>
/// Refills energy to 10 for 17 gems. If gems are short or energy is already 10 or more, it shows
/// hine instead; both values default to 10.
/// </summary>
public class buttonbuyEnergy : MonoBehaviour 
{
	public GameObject hine;
	
	public void click()
	{
		if(PlayerPrefs.GetInt("gem" , 10) >= 17 &&PlayerPrefs.GetInt("energy" , 10) < 10)
		{
			PlayerPrefs.SetInt("energy" , 10);
			PlayerPrefs.SetInt("gem" , PlayerPrefs.GetInt("gem" , 10) - 17);
		}
		else
		{
			hine.SetActive(true);	
		}
	}
}
