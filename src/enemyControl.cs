/*
 * Pooled enemy with a Spine skeleton: enabling resets the idle animation, colliders, physics and
 * dead flag; desTroyEnemy plays the death once, spawns a coin effect, turns off collisions and
 * despawns a second later; leaving the camera trigger despawns at once. While PlayerControl._nodie
 * is set the enemy sits on the Default layer instead of enemy.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using PathologicalGames;
using DarkTonic.MasterAudio;
public class enemyControl : MonoBehaviour {

	void OnEnable()
	{
		// Skipped when the skeleton has no state yet.
		if(_ske.state != null)
		{
			_ske.state.SetAnimation(0,"idle",true);
			_ske.Reset();
		}
		_thisCol.enabled = true;
		_ChilCol.enabled = true;

		if(_rig!= null)
		{
			_rig.isKinematic = false;
		}
		_die = false;

	}
	public SkeletonAnimation _ske;
	public BoxCollider2D _thisCol;
	public BoxCollider2D _ChilCol;
	public Rigidbody2D _rig;
	private bool _die = false;
	void Update () {
		if(PlayerControl._nodie)
		{
			gameObject.layer = LayerMask.NameToLayer("Default");
		}
		else gameObject.layer = LayerMask.NameToLayer("enemy");
	}
	public void desTroyEnemy()
	{
		// _die makes further hits during the second before despawn do nothing.
		if(_die == false)
		{
			_die = true;
			Transform obj = PoolManager.Pools["game"].Spawn("coinfly");
			obj.position = transform.position+Vector3.up*0.2f;
			obj.parent = Camera.main.transform;
			_ske.state.SetAnimation(0,"Die",false);
			_thisCol.enabled = false;
			_ChilCol.enabled = false;
			if(_rig!= null)
			{
				_rig.isKinematic = true;
			}
			Invoke("deactive",1.0f);
		}
		
	}
	void OnTriggerExit2D (Collider2D col) {
		if(col.gameObject.tag == "MainCamera")
		{
			deactive();
		}
	}
	void deactive()
	{
		// Avoids despawning an object already inactive, e.g. when both the timer and the camera
		// exit fire.
		if(gameObject.activeInHierarchy)
		{
			PoolManager.Pools["game"].Despawn(transform);
			transform.parent = null;
		}
	}
}
