using UnityEngine;

/// <summary>
/// Trades gem for gold. If the player holds at least gem gems (10 when unset), both balances
/// change; otherwise the hien panel opens. The tap sound plays either way.
/// </summary>
public class buttonbutgoldControl : MonoBehaviour 
{
	public int gem;
	public int gold;
	public GameObject hien;
	
	public void click()
	{
		if(gem > PlayerPrefs.GetInt("gem" , 10))
		{
			hien.SetActive(true);
		}
		else
		{
			Debug.Log("ngu nguoi mat " + gem + " gem ma duoc co "  + gold + " vang");
			PlayerPrefs.SetInt("gold" , PlayerPrefs.GetInt("gold") + gold);
			PlayerPrefs.SetInt("gem" , PlayerPrefs.GetInt("gem" , 10) - gem);
		}
		AudioControll._audi.opensound("button_tap");
	}
}
