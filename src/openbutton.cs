/*
 * Button handler that shows _obj and plays the tap sound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class openbutton : MonoBehaviour {

	public GameObject _obj;
	public void click()
	{
		_obj.SetActive(true);
		AudioControll._audi.opensound("button_tap");
	}
}
