/*
 * Shows stored energy out of 10 each frame, defaulting to 10.
 */
using UnityEngine;

public class energyText : MonoBehaviour {

	public UILabel _lb;
	
	void Update () {
		_lb.text = PlayerPrefs.GetInt("energy",10)+"/10";
	}
}
