using UnityEngine;

public class textnangluoncontrol : MonoBehaviour {

	public UILabel _lb;

	// Update is called once per frame
	void Update () {
		// Shows the raw energy count, which is 10 when nothing is stored.
		_lb.text = PlayerPrefs.GetInt("energy",10)+string.Empty;
	}
}
