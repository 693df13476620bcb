/*
 * Mission reward label reached through the static _miss set in Start: den shows the amount, scales
 * in, adds it to gold, marks the daily check with today's date and scales out 1.5 seconds later.
 */
using UnityEngine;

public class missionlbControl : MonoBehaviour {

	public UILabel lb;
	public static missionlbControl _miss;
	void Start()
	{
		_miss = this;
	}
	public void den(string str)
	{
		lb.text = "+"+str+" golds";
		LeanTween.scale(gameObject, new Vector3(1,1,1), 0.5f).setEase(LeanTweenType.easeOutBack);
		// str must parse as an integer, or Convert throws.
		PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold")+System.Convert.ToInt32(str));
		Invoke("di",1.5f);
		PlayerPrefs.SetInt("dailybonuscheck", 1);
		PlayerPrefs.SetString("daydaily",string.Format("{0:M/d/yyyy}", System.DateTime.Today));
	}
	void di()
	{
		LeanTween.scale(gameObject, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInBack);
	}
}
