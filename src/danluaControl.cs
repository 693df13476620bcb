/*
 * Pooled object that slides left at camera speed once visible, spawns one warning marker under the
 * camera when within 20 units of the camera's x, and returns to the pool when it leaves view.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using PathologicalGames;
public class danluaControl : MonoBehaviour {

	private bool run = false;
	private bool Oncreat = false;
	void OnEnable()
	{
		run = false;
		Oncreat = false;
	}
	void OnBecameVisible()
	{
		run = true;
	}
	void OnBecameInvisible() {
		// With time stopped, going out of view does not despawn it.
		if(Time.timeScale == 0f) return;
		if(gameObject.activeInHierarchy)
		{
			transform.parent = null;
			PoolManager.Pools["game"].Despawn(transform);
		}
	}
	void Update () {
		if(transform.position.x < Camera.main.transform.position.x+20.0f && Oncreat == false)
		{
			Transform obj = PoolManager.Pools["game"].Spawn("warning");
			obj.parent = Camera.main.transform;
			obj.localPosition = new Vector3(6.4f,transform.position.y,10.0f);
			// Blocks further warnings until the object is enabled again.
			Oncreat = true;
		}
		if(run)
		transform.Translate(Vector3.left*Time.smoothDeltaTime*CameraControl.speed);
	}
}
