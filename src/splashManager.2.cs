using UnityEngine;

public class splashManager : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Home");
		// A new player starts with 10000 gold; a saved amount stays.
		PlayerPrefs.SetInt("gold",PlayerPrefs.GetInt("gold",10000));
	}
}
