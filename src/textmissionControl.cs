/*
 * On enable copies the mission text from MainstartControl.tss into the label.
 */
using UnityEngine;

public class textmissionControl : MonoBehaviour {

	public UILabel lb;
	void OnEnable()
	{
		lb.text = MainstartControl.tss.text;
	}
}
