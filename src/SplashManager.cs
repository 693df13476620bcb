using UnityEngine;

public class SplashManager : MonoBehaviour {

	public string nextLevel;
	public static SplashManager Instance;
	
	bool check;
	
	
	// Use this for initialization
	void Start () {
		check = false;
		Instance = this;

		if (nextLevel != string.Empty)
		{
			Invoke("NextLevel",2.5f);
		}
	}
	
	
	//Method to proceed to next level
	private void NextLevel()
	{
		Application.LoadLevel(nextLevel);
	}
}
