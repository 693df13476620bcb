using UnityEngine;
using PathologicalGames;

/// <summary>
/// Returns map pieces to the game pool as they leave this trigger, except the one named Ground.
/// </summary>
public class collisionControl : MonoBehaviour 
{
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.tag == "map" && col.gameObject.name != "Ground")
		{
			PoolManager.Pools["game"].Despawn(col.transform);
			col.transform.parent = null;
		}
	}
}
