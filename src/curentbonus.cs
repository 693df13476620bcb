/*
 * Shows the chosen character's current and next bonus percentages from value, indexed by that
 * character's level under lvnv1 or lvnv2. callstart picks the character and refreshes the labels,
 * and chang refreshes them after an upgrade.
 */
using UnityEngine;

public class curentbonus : MonoBehaviour 
{
	public static curentbonus instance;
	public float[] value;
	UILabel _lb;
	int index;
	public UILabel _lbl;
	void Start()
	{
		callstart();
	}
	
	public void callstart()
	{
		if(PlayerPrefs.GetString("SLnv", "lvnv1") == "lvnv1")
		{
			index = 1;
		}
		else
		{
			index = 2;
		}
		instance = this;
		_lb = GetComponent<UILabel>();
		// Below the last index both labels show numbers, at the last index the next label shows
		// Max, and past it the current label shows Max. For example, with five values, level 3
		// shows value[3] and value[4].
		if(PlayerPrefs.GetInt("lvnv" + index) < value.Length -1)
		{
			_lb.text = value[PlayerPrefs.GetInt("lvnv" + index)] + "%";
			_lbl.text = value[PlayerPrefs.GetInt("lvnv" + index) + 1] + "%";
		}
		else if(PlayerPrefs.GetInt("lvnv" + index) == value.Length -1)
		{
			_lb.text = value[PlayerPrefs.GetInt("lvnv" + index)] + "%";
			_lbl.text = "Max";
		}
		else{
			_lb.text = "Max";
			_lbl.text = "";
		}
	}
	
	public void chang()
	{
		if(PlayerPrefs.GetInt("lvnv" + index) < value.Length -1)
		{
			_lb.text = value[PlayerPrefs.GetInt("lvnv" + index)] + "%";
			_lbl.text = value[PlayerPrefs.GetInt("lvnv" + index) + 1] + "%";
		}
		else if(PlayerPrefs.GetInt("lvnv" + index) == value.Length -1)
		{
			_lb.text = value[PlayerPrefs.GetInt("lvnv" + index)] + "%";
			_lbl.text = "Max";
		}
		else{
			_lb.text = "Max";
			_lbl.text = "";
		}
		_lb.text = value[PlayerPrefs.GetInt("lvnv" + index)] + "%";
	}
}
