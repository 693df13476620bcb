/*
 * Resets the skeleton to idle on enable. After it has been visible, it plays run once when its x
 * is within one unit of the main camera's x.
 */
using UnityEngine;

public class chongcontrol : MonoBehaviour {

	public SkeletonAnimation _ske;
	bool _check;
	void OnEnable () 
	{
		if(_ske.state != null)
		{
			_ske.state.SetAnimation(0, "idle", false);
		}
		_check = false;
	}
	void OnBecameVisible()
	{
		_check = true;
	}
	void Update()
	{
		if(_check)
		{
			if(transform.position.x < Camera.main.transform.position.x + 1)
			{
				_ske.state.SetAnimation(0, "run", false);
				_check = false;
			}
		}
	}
}
