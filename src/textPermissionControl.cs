/*
 * On enable shows mission progress as count over the target for the stored mission number, counted
 * from 1.
 */
using UnityEngine;

public class textPermissionControl : MonoBehaviour {

	public UILabel lb;
	// Use this for initialization
	void OnEnable () {
		lb.text = PlayerPrefs.GetInt("countmission")+" / "+MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission")-1];
	}
	
}
