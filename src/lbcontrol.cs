using UnityEngine;

public class lbcontrol : MonoBehaviour {

	UILabel text;
	public string str = "gold";
	// Use this for initialization
	void Start () {
		text = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the stored integer under key str. A missing key shows 0.
		text.text = string.Empty + PlayerPrefs.GetInt(str);
	}
}
