/*
 * Each frame shows the value for the stored level against maxValue. A level at or past the array's
 * end uses the last entry.
 */
using UnityEngine;

public class TextBarControl : MonoBehaviour 
{
	public int[] value;
	public string valueId;
	public int maxValue;
	UILabel lb;
	
	void Start () 
	{
		lb = GetComponent<UILabel>();
	}
	
	void Update () 
	{
		if(PlayerPrefs.GetInt(valueId) < value.Length)
		{
			lb.text = value[PlayerPrefs.GetInt(valueId)] + " / " + maxValue;
		}
		else
		{
			lb.text = value[value.Length -1] + " / " + maxValue;
		}
	}
}
