using UnityEngine;

/// <summary>
/// Hides the target object with a tap sound when clicked.
/// </summary>
public class closebutton : MonoBehaviour 
{
	public GameObject _obj;
	public void click()
	{
		AudioControll._audi.opensound("button_tap");
		_obj.SetActive(false);
		
	}
}
