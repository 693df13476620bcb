/*
 * Each frame shows time until the next energy point, or that energy is full at 10.
 */
using UnityEngine;

public class textTimeEner : MonoBehaviour {

	public UILabel _lb;
	void Update () {
		// checktime is in seconds. 125 shows "2:05".
		if(PlayerPrefs.GetInt("energy",10)<10)
		_lb.text = "+ 1 in "+ButtonControll.checktime/60+":"+(ButtonControll.checktime%60).ToString("00");
		else 
			_lb.text = " Energy is full.";
	}
}
