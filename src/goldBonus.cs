/*
 * Shows each frame the two stored score bonuses summed (defaults 10 and 5, so 15%) and the two
 * gold bonuses as percentages.
 */
using UnityEngine;

public class goldBonus : MonoBehaviour {

	public UILabel lbscorebonus;
	public UILabel lbgoldbonus;
	
	void Update () {
		float _scorebonus = PlayerPrefs.GetInt("bonusscorenv",10)+PlayerPrefs.GetInt("bonusscorepet",5);
		float _goldbonus = PlayerPrefs.GetInt("bonusgoldnv",0)+PlayerPrefs.GetInt("bonusgoldpet",0);
		lbscorebonus.text = _scorebonus+"%";
		lbgoldbonus.text = _goldbonus+"%";
	}
}
