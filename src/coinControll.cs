using UnityEngine;
using PathologicalGames;

/// <summary>
/// Pooled coin. On enable, type sets its tag and sprite: 1 gives coin, 2 gives coinSL, and any
/// other value gives coinG. It sits in PlayerControl.coindong while visible and goes back to the
/// game pool when it leaves view or despawm is called. While _isnamcham is set, Update pulls it
/// toward a point half a unit above the player at 20 units per second.
/// </summary>
public class coinControll : MonoBehaviour 
{
	public int type = 1;
	GameObject Player;
	public bool _isnamcham;
	public Sprite[] spr;
	SpriteRenderer _spr;
	void OnEnable () 
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		_isnamcham = false;
		_spr = GetComponent<SpriteRenderer>();
		if(type == 1)
		{
			gameObject.tag = "coin";
			_spr.sprite = spr[0];
		}
		else if(type == 2)
		{
			gameObject.tag = "coinSL";
			_spr.sprite = spr[2];
		}
		else
		{
			gameObject.tag = "coinG";
			_spr.sprite = spr[1];
		}
	}
	void OnBecameVisible()
	{
		PlayerControl.coindong.Add(gameObject);
	}
	void OnBecameInvisible()
	{
		// Skipped while time is paused (timeScale 0), so the coin stays spawned and listed.
		if(Time.timeScale == 0)
		{
			return;
		}
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform);
			transform.parent = null;
		}
		_isnamcham = false;
		if(gameObject != null)
		{
			PlayerControl.coindong.Remove(gameObject);
		}
	}
	public void despawm()
	{
		if(gameObject.activeInHierarchy)
		{
			if(gameObject != null)
			{
				PlayerControl.coindong.Remove(gameObject);
			}
			PoolManager.Pools["game"].Despawn(transform);
			transform.parent = null;
			_isnamcham = false;
			
		}
	}
	
	public void hoavang()
	{
		gameObject.tag = "coinG";
		_spr.sprite = spr[1];
	}
	//namcham
	void Update () 
	{
		if(_isnamcham)
		{
			transform.parent = Player.transform.parent;
			transform.position = Vector3.MoveTowards(transform.position , Player.transform.position + Vector3.up * 0.5f ,Time.deltaTime * 20);
		}
	}
	
	
}
