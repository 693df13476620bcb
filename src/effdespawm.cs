/*
 * Returns this effect to the eff pool timedelay seconds after it is enabled; the active check
 * skips objects already despawned.
 */
using UnityEngine;
using PathologicalGames;
using DarkTonic.MasterAudio;
public class effdespawm : MonoBehaviour {
	public float timedelay = 0.8f;
	void Start () {
		Invoke("deactive",timedelay);
	}
	void OnEnable()
	{
		Invoke("deactive",timedelay);
	}
	void deactive()
	{
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["eff"].Despawn(transform);
			transform.parent = null;
		}
	}
}
