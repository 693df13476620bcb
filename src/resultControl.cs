/*
 * Result screen filled once in Awake: it applies the stored score and gold bonuses, shows score,
 * gold, road count and best, banks the boosted gold and raises best when beaten. It opens the
 * daily panel when the daily check is set but not collected, and restores timescale 0.9.
 */
using UnityEngine;
public class resultControl : MonoBehaviour {

	public UILabel lbScore;
	public UILabel lbgold;
	public UILabel lbroad;
	public UILabel lbbest;
	public UILabel lbscorebonus;
	public UILabel lbgoldbonus;
	public GameObject paneldaily;
	void Awake () {
		// Sum divided by 100 as a rate: defaults 10 and 5 give 0.15, so a score of 200 shows 230.
		float _scorebonus = (float)(PlayerPrefs.GetInt("bonusscorenv",10)+PlayerPrefs.GetInt("bonusscorepet",5))/100;
		float _goldbonus = (float)(PlayerPrefs.GetInt("bonusgoldnv",0)+PlayerPrefs.GetInt("bonusgoldpet",0))/100;
		lbscorebonus.text = _scorebonus*100+"% bonus";
		lbgoldbonus.text = _goldbonus*100+"% bonus";
		lbScore.text = (int)(PlayerControl.score+PlayerControl.score*_scorebonus)+string.Empty;
		lbgold.text = (int)(PlayerControl.gold+PlayerControl.gold*_goldbonus)+string.Empty;
		lbroad.text = RoadTextcontrol.RoadCount+string.Empty;
		PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+(int)(PlayerControl.gold+PlayerControl.gold*_goldbonus));
		// Chang turns true only when the bonused score beats best; once true, this block is
		// skipped.
		if(LeaderBoadControl.Chang == false)
		{
			if((int)(PlayerControl.score+PlayerControl.score*_scorebonus) > PlayerPrefs.GetInt("best"))
			{
				LeaderBoadControl.Chang = true;
				PlayerPrefs.SetInt("best",(int)(PlayerControl.score+PlayerControl.score*_scorebonus));
			}
			else LeaderBoadControl.Chang = false;
		}
		// Raises best whenever the bonused score beats it, whatever Chang holds.
		if((int)(_scorebonus*PlayerControl.score+PlayerControl.score)   > PlayerPrefs.GetInt("best"))
		{
				PlayerPrefs.SetInt("best",(int)(_scorebonus*PlayerControl.score+PlayerControl.score));
		}

		lbbest.text = "Best score: "+PlayerPrefs.GetInt("best");
		if(PlayerPrefs.GetInt("dailybonuscollect")== 0 && PlayerPrefs.GetInt("dailybonuscheck") == 1)
		{
			paneldaily.SetActive(true);
		}
		Time.timeScale = 0.9f;
	}
}
