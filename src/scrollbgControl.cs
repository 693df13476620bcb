/*
 * Scrolls the texture sideways with level time: offset is time times speed over 20, wrapped into
 * 0..1, e.g. speed 2 at 5 seconds gives 0.5.
 */
using UnityEngine;

public class scrollbgControl : MonoBehaviour {

	public float speed;
	Renderer ren;
	void Start () {
		ren = GetComponent<MeshRenderer>();
		ren.material.mainTextureOffset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () {
		// In the Game scene scrolling stops once the player dies; elsewhere it always runs.
		if(!PlayerControl._isdie && Application.loadedLevelName == "Game" || Application.loadedLevelName != "Game")
		ren.material.mainTextureOffset = new Vector2(Mathf.Repeat(Time.timeSinceLevelLoad*speed/20, 1), 0);
	}
}
