/*
 * Returns the warning to the game pool 1.5 seconds after each enable.
 */
using UnityEngine;
using PathologicalGames;
public class warningcontrol : MonoBehaviour {

	// Use this for initialization
	void OnEnable()
	{
		Invoke("call",1.5f);
	}
	void call()
	{
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform);
		}
	}
}
