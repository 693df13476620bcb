using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class barControl : MonoBehaviour
{
	public TextBarControl contr;
	/// <summary>
	/// PlayerPrefs key whose stored integer picks an entry of contr.value.
	/// </summary>
	public string valueID;

	private  UISprite spr;

	// Use this for initialization
	void  Start ()
	{
		spr = GetComponent<UISprite> ();
	}
	
	// Update is called once per frame
	void  Update ()
	{
		if (PlayerPrefs.GetInt (valueID) < contr.value.Length) {
			// Multiplying by 1.0f keeps the division in floating point, so entry 3 with maxValue
			// 10 fills 0.3.
			spr.fillAmount = contr.value [PlayerPrefs.GetInt (valueID)] * 1.0f / contr.maxValue;
		} else {
			// Otherwise reads the entry one below the stored index.
			spr.fillAmount = contr.value [PlayerPrefs.GetInt (valueID) - 1] * 1.0f / contr.maxValue;
		}
	}
}
