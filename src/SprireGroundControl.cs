/*
 * On start and on every enable, picks the sprite at the background index while the map is running,
 * and the array's last sprite otherwise.
 */
using UnityEngine;

public class SprireGroundControl : MonoBehaviour 
{
	public Sprite[] spr;
	public SpriteRenderer _spr;

	void Start()
	{
		if(ManageMap._stt == ManageMap.status.run)
		{
			_spr.sprite = spr[ChangBg.indexspr];
		}
		else
		{
			_spr.sprite = spr[spr.Length - 1];
		}
	}
	void OnEnable () 
	{
		if(ManageMap._stt == ManageMap.status.run)
		{
			_spr.sprite = spr[ChangBg.indexspr];
		}
		else
		{
			_spr.sprite = spr[spr.Length - 1];
		}
	}
}
