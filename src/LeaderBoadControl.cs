using UnityEngine;

public class LeaderBoadControl : MonoBehaviour {

	// Set by a login and by a new best: the board is stale until the panel opens again.
	public static bool Chang;

	void OnEnable () {
		if(Chang)
		{
			Chang = false;
			GetLeaderBoardControl.Instance.InitFB();
		}
	}
}
