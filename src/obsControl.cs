/*
 * desTroyObs returns an active obstacle to the game pool and spawns a Smoke effect at its
 * position.
 */
using UnityEngine;
using PathologicalGames;
using DarkTonic.MasterAudio;

public class obsControl : MonoBehaviour {

	public void desTroyObs()
	{
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform);
			transform.parent = null;
			Transform obj = PoolManager.Pools["eff"].Spawn("Smoke");
			obj.position = transform.position;
		}
	}
	
}
