using UnityEngine;
using PathologicalGames;

/// <summary>
/// Coin visual whose parent is the pooled object. Update slides the parent left at 4 units per
/// second, and destroy, or leaving view left of the camera, returns the parent to the game pool.
/// </summary>
public class coinflycontrol : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<Animator>().Play("coinfly");
	}
	void OnBecameInvisible()
	{
		if(Time.timeScale == 0)
		{
			return;
		}
		if(gameObject.activeInHierarchy)
		{
			if(transform.position.x < Camera.main.transform.position.x)
			{
				PoolManager.Pools["game"].Despawn(transform.parent);
				transform.parent.parent = null;
			}
		}
	}
	public void destroy()
	{
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform.parent);
			transform.parent.parent = null;
		}
	}
	public void changAni()
	{
		GetComponent<Animator>().Play("move");
	}
	void Update () 
	{
		transform.parent.position += Vector3.left * Time.smoothDeltaTime *4;
	}
}
