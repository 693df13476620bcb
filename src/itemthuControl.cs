/*
 * On enable, picks type 0, 1 or 2 at random and its sprite.
 */
using UnityEngine;

public class itemthuControl : MonoBehaviour {

	public Sprite[] _spr;
	public int type;
	void OnEnable()
	{
		type = Random.Range(0,3);
		GetComponent<SpriteRenderer>().sprite = _spr[type];
	}
}
