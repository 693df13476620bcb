/*
 * backtoplay hides this panel, restores timescale 0.9 and shows the play panel.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class so3Control : MonoBehaviour {

	public GameObject PanelPlayl;
	public void backtoplay()
	{
		gameObject.SetActive(false);
		Time.timeScale = 0.9f;
		PanelPlayl.SetActive(true);
	}
}
