/*
 * Upgrade button for the chosen character, whose level key is saved under SLnv (default lvnv1).
 * click charges prices[level], saves the stat for that level, raises the level, refreshes the
 * curentbonus labels and rewrites the character's bonus: score for lvnv1, gold otherwise. Update
 * shows the next price or Max.
 */
using UnityEngine;

public class buttonUgreadOver : MonoBehaviour 
{
	public int[] prices;
	public curentbonus _cur;
	public UILabel _lb;
	public GameObject hien;
	
	public void click()
	{
		// The last price entry cannot be bought: at level prices.Length - 1 the button shows Max.
		if(PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1")) < prices.Length -1)
		{
			if(PlayerPrefs.GetInt("gold") >= prices[PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1"))])
			{
				PlayerPrefs.SetInt("gold" , PlayerPrefs.GetInt("gold") - prices[PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1"))]);
				PlayerPrefs.SetFloat("time" + PlayerPrefs.GetString("SLnv" , "lvnv1") , _cur.value[PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1"))]);
				PlayerPrefs.SetInt(PlayerPrefs.GetString("SLnv" , "lvnv1") , PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1")) + 1);
				_cur.chang();
				if(PlayerPrefs.GetString("SLnv" , "lvnv1") == "lvnv1")
				{
					// This is read after the level was raised, so the bonus uses the new level's
					// value.
					PlayerPrefs.SetInt("bonusscorenv" , (int)_cur.value[PlayerPrefs.GetInt("lvnv1")]);
					PlayerPrefs.SetInt("bonusgoldnv" , 0);
				}
				else
				{
					PlayerPrefs.SetInt("bonusgoldnv" , (int)_cur.value[PlayerPrefs.GetInt("lvnv2")]);
					PlayerPrefs.SetInt("bonusscorenv" , 0);
				}
			}
			else
			{
				hien.SetActive(true);
				
			}
			AudioControll._audi.opensound("button_tap");
		}
		
	}
	
	void Update()
	{
		if(PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1")) < prices.Length -1)
		{
			_lb.text = prices[PlayerPrefs.GetInt(PlayerPrefs.GetString("SLnv" , "lvnv1"))] + "";
		}
		else
		{
			_lb.text = "Max";
		}
	}
}
