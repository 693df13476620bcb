using UnityEngine;

public class GemTextControl : MonoBehaviour {
	public UILabel lb;
	// Update is called once per frame
	void Update () {
		lb.text = PlayerPrefs.GetInt("gem",10)+"";
	}
}
