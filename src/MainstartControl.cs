using UnityEngine;
using System;
using System.Globalization;

public class MainstartControl : MonoBehaviour {

	public static MainstartControl _mainStart;
	public static UILabel tss;
	public static int indexbonus;
	// Target of mission N at N-1: missions 1-3 metres run, 4-6 gold coins, 7-8 enemies stomped.
	public int[] _missionvalue;
	string[] _missiontext = {"Run {0} m","Collect {0} gold coins","Stomp {0} enemies"};

	void Awake () {
		_mainStart = this;
		tss = GetComponent<UILabel>();
		if(PlayerPrefs.GetInt("mission") == 0)
		{
			PlayerPrefs.SetInt("mission",1);
		}
		indexbonus = PlayerPrefs.GetInt("indexbonus");
		DateTime day;
		// "daydaily" is written as M/d/yyyy when a mission is completed and when the bonus is collected.
		if(DateTime.TryParseExact(PlayerPrefs.GetString("daydaily"),"M/d/yyyy",CultureInfo.CurrentCulture,DateTimeStyles.None,out day) && day < DateTime.Today)
		{
			if(PlayerPrefs.GetInt("checkmission") == 1)
			{
				PlayerPrefs.SetInt("mission",PlayerPrefs.GetInt("mission") % _missionvalue.Length + 1);
				PlayerPrefs.SetInt("countmission",0);
				PlayerPrefs.SetInt("checkmission",0);
			}
			if(PlayerPrefs.GetInt("dailybonuscollect") == 1)
			{
				indexbonus = (indexbonus + 1) % 5;
				PlayerPrefs.SetInt("indexbonus",indexbonus);
			}
			PlayerPrefs.SetInt("dailybonuscheck",0);
			PlayerPrefs.SetInt("dailybonuscollect",0);
		}
		int mission = PlayerPrefs.GetInt("mission");
		tss.text = string.Format(_missiontext[mission < 4 ? 0 : (mission < 7 ? 1 : 2)],_missionvalue[mission-1]);
	}
}
