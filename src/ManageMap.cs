using UnityEngine;

public class ManageMap : MonoBehaviour {

	public enum status{run}
	public static ManageMap _ManageMAp;
	public static status _stt;
	public static int countTreasure;
	public GameObject[] map;
	public UISprite bar;
	public int maxTreasure;

	void Awake () {
		_ManageMAp = this;
		_stt = status.run;
		countTreasure = 0;
		changeBar();
	}
	// EndMapControl asks for the next chunk when the camera reaches a chunk's end.
	public void callmap(Vector2 pos){
		GameObject chunk = (GameObject)Instantiate(map[Random.Range(0,map.Length)]);
		chunk.transform.position = pos;
	}
	public void changeBar(){
		bar.fillAmount = countTreasure * 1.0f / maxTreasure;
	}
}
