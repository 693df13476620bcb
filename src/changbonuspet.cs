/*
 * One-shot bonus refresh for the pet after chang is cleared. lvpet1 and lvpet3 write a score bonus
 * from _text[0] and _text[2], and lvpet2 writes a gold bonus from _text[1], each at that pet's
 * level.
 */
using UnityEngine;

public class changbonuspet : MonoBehaviour {

	public textvalueControl[] _text;
	public static bool chang;
	void Update()
	{
		if(!chang)
		{
			if(PlayerPrefs.GetString("SLpet" , "lvpet1") == "lvpet1")
			{
				PlayerPrefs.SetInt("bonusscorepet" , (int)_text[0].value[PlayerPrefs.GetInt("lvpet1")]);
				PlayerPrefs.SetInt("bonusgoldpet" , 0);
			}
			else if(PlayerPrefs.GetString("SLpet" , "lvpet1") == "lvpet2")
			{
				PlayerPrefs.SetInt("bonusgoldpet" , (int)_text[1].value[PlayerPrefs.GetInt("lvpet2")]);
				PlayerPrefs.SetInt("bonusscorepet" , 0);
			}
			else
			{
				// Any saved choice other than lvpet1 or lvpet2 falls through to this branch.
				PlayerPrefs.SetInt("bonusscorepet" , (int)_text[2].value[PlayerPrefs.GetInt("lvpet3")]);
				PlayerPrefs.SetInt("bonusgoldpet" , 0);
			}
			chang = true;
		}
			
	}
}
