/*
 * Once the static chang flag is cleared, the next Update writes the chosen character's bonus at
 * its level, score for lvnv1 and gold otherwise, then sets the flag again.
 */
using UnityEngine;

public class changbonusnv : MonoBehaviour {

	public textvalueControl[] _text;
	public static bool chang;
	void Update()
	{
		if(!chang)
		{
			if(PlayerPrefs.GetString("SLnv" , "lvnv1") == "lvnv1")
			{
				PlayerPrefs.SetInt("bonusscorenv" ,(int)_text[0].value[PlayerPrefs.GetInt("lvnv1")]);
				PlayerPrefs.SetInt("bonusgoldnv" , 0);
			}
			else
			{
				PlayerPrefs.SetInt("bonusgoldnv" , (int)_text[1].value[PlayerPrefs.GetInt("lvnv2")]);
				PlayerPrefs.SetInt("bonusscorenv" , 0);
			}
			chang = true;
		}
	}
}
