/*
 * Holds an ID and a buy or equip state; Start caches its sprite.
 */
using UnityEngine;

public class imgbuttonControl : MonoBehaviour 
{
	UISprite _spr;
	public int _ID;
	public stt _stt;
	
	public enum stt
	{
		buy = 0,
		equid = 1
	};
	void Start () 
	{
		_spr = GetComponent<UISprite>();
	}
	
}
