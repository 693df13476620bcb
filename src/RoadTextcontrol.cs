/*
 * Counts distance in metres while the player is alive. Each time the object is enabled, a
 * coroutine starts that adds one per tick, shows the total on the label, and advances the mission
 * counter saved in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class RoadTextcontrol : MonoBehaviour 
{
	UILabel lb;
	/// <summary>
	/// Shared count that Awake resets to zero.
	/// </summary>
	public static int RoadCount;
	public static RoadTextcontrol _road;
	
	void Awake() 
	{
		RoadCount = 0;
	}
	
	void Start () 
	{
		_road = this;
		lb = GetComponent<UILabel>();
		lb.text = RoadCount + " m";
	}
	
	void OnEnable()
	{
		StartCoroutine(ScoreBonus());
	}
	
	public IEnumerator ScoreBonus()
	{
		// A speed of zero is replaced by 6 before it is used as the divisor of the wait.
		if(CameraControl.speed == 0)
			CameraControl.speed = 6;
		
		yield return new WaitForSeconds(1 / CameraControl.speed);
		while (!PlayerControl._isdie)
		{
			RoadCount++;
			lb.text = RoadCount + " m";
			yield return new WaitForSeconds(1 / CameraControl.speed);
			
			// Distance counts only for missions 1 to 3 that are not yet done (checkmission 0). For
			// example, mission 2 compares countmission with _missionvalue[1], and reaching it sets
			// checkmission so counting stops.
			if(PlayerPrefs.GetInt("mission") < 4 && PlayerPrefs.GetInt("mission") > 0 && PlayerPrefs.GetInt("checkmission") == 0)
			{
				PlayerPrefs.SetInt("countmission" , PlayerPrefs.GetInt("countmission") + 1);
				if(PlayerPrefs.GetInt("countmission") >= MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission") -1])
				{
					PlayerPrefs.SetInt("checkmission" , 1);
					missionlbControl._miss.den(MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission") -1] + "");
				}
			}
			
		}
	}
	
}
