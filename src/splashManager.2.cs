using UnityEngine;

public class splashManager : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Home");
		// Sets gold to 10000 on every launch, replacing any saved amount.
		PlayerPrefs.SetInt("gold",10000);
	}
}
