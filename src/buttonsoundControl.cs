/*
 * On/off toggle for the sound channel named by _str, saved as open + _str, where 0 means on. Start
 * shows the saved state, and clickdown flips it and moves the knob to -32 for on or 32 for off.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class buttonsoundControl : MonoBehaviour 
{
	public string _str;
	public UISprite _thisspr;
	public GameObject _sprchil;
	
	void Start () 
	{
		if(PlayerPrefs.GetInt("open" + _str , 0) == 0)
		{
			_thisspr.spriteName = "ON";
			_sprchil.transform.localPosition =  new Vector2(-32,0);
		}
		else
		{
			_thisspr.spriteName = "OFF";
			_sprchil.transform.localPosition =  new Vector2(32,0);
		}
	}
	public void clickdown()
	{
		if(PlayerPrefs.GetInt("open" + _str , 0) == 0)
		{
			PlayerPrefs.SetInt("open" + _str , 1);
			_thisspr.spriteName = "OFF";
			_sprchil.transform.localPosition =  new Vector2(32,0);
			// For the bg channel, turning off stops all MasterAudio sound. Turning on restarts the
			// run track for the background index in the Game scene, and the menu track elsewhere.
			if(_str == "bg")
			{
				MasterAudio.StopEverything();
			}
		}
		else
		{
			PlayerPrefs.SetInt("open" + _str , 0);
			_thisspr.spriteName = "ON";
			_sprchil.transform.localPosition =  new Vector2(-32,0);
			if(_str == "bg")
			{
				if(Application.loadedLevelName == "Game")
				{
					AudioControll._audi.openbg("runbg" + ChangBg.indexspr);
				}
				else{
					AudioControll._audi.openbg("menu");
				}
			}
		}
	}
}
