/*
 * Daily bonus panel: on enable it hides the box at today's bonus index and shows the rest, labels
 * the button by dailybonuscheck, and on click either just closes or pays gold and records today as
 * collected.
 */
using UnityEngine;

public class dailybonusControl : MonoBehaviour {

	public UISprite button;
	public UISprite[] _box;
	void OnEnable () 
	{
		for(int i =0;i<5;i++)
		{
			if(i == MainstartControl.indexbonus)
			{
				_box[i].enabled = false;
			}
			else 
				_box[i].enabled = true;
		}
		if(PlayerPrefs.GetInt("dailybonuscheck") == 0)
		{
			button.spriteName = "okay";
		}
		else{
			button.spriteName = "collect";
		}
	}
	public void clickdown()
{		if(PlayerPrefs.GetInt("dailybonuscheck") == 0)
		{
			gameObject.SetActive(false);
		}
		else{
			// Index 0 pays 100 gold, index 4 pays 500.
			PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold") + (MainstartControl.indexbonus+1)*100);
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("dailybonuscollect",1);
			PlayerPrefs.SetString("daydaily",string.Format("{0:M/d/yyyy}", System.DateTime.Today));
		}
}
}
