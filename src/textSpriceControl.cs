/*
 * Each frame shows the price for the stored level, or max once the level reaches the array's last
 * index.
 */
using UnityEngine;

public class textSpriceControl : MonoBehaviour 
{
	UILabel lb;
	public int[] price;
	public string valueID;
	
	void Start () 
	{
		lb = GetComponent<UILabel>();
	}
	
	void Update () 
	{
		if(PlayerPrefs.GetInt(valueID) < price.Length -1)
		{
			lb.text = price[PlayerPrefs.GetInt(valueID)] +"";
		}
		else
		{
			lb.text = "max";
		}
	}
}
