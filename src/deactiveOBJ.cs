/*
 * Despawns the object to the game pool when it leaves view, unless time is stopped.
 */
using UnityEngine;
using PathologicalGames;
using DarkTonic.MasterAudio;
public class deactiveOBJ : MonoBehaviour {

	void OnBecameInvisible() {
		if(Time.timeScale == 0f) return;
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform);
			transform.parent = null;
		}
	}
}
