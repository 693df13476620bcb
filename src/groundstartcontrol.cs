using UnityEngine;

public class groundstartcontrol : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left*Time.deltaTime*3.0f);
	}
	void OnBecameInvisible()
	{
		if(Time.timeScale == 0f) return;
		// Shifts the tile 17.54 units right once it leaves view, so it is reused ahead.
		transform.position = transform.position+Vector3.right*17.54f;
	}
}
