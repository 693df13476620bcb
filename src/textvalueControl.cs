/*
 * Each frame shows the stat value for the stored level, using the last entry once the level runs
 * past the array.
 */
using UnityEngine;

public class textvalueControl : MonoBehaviour 
{
	public float[] value;
	UILabel lb;
	public string valueId;
	
	void Start () 
	{
		lb = GetComponent<UILabel>();
	}
	
	void Update () 
	{
		if(PlayerPrefs.GetInt(valueId) < value.Length)
		{
			lb.text = "" +  value[PlayerPrefs.GetInt(valueId)];
		}
		else
		{
			lb.text = "" +  value[value.Length -1];
		}
	}
}
