/*
 * Button handler that shows hien, hides an and plays the tap sound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class openandclose : MonoBehaviour {

	public GameObject an;
	public GameObject hien;
	public void click()
	{
		hien.SetActive(true);
		an.SetActive(false);
		AudioControll._audi.opensound("button_tap");
	}
}
