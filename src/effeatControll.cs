/*
 * On enable, tints the sprite and child particles with the colour at PlayerControl.itemindex at
 * full alpha; an index past the array changes nothing.
 */
using UnityEngine;

public class effeatControll : MonoBehaviour {

	public Color[] _CL;
	
	void OnEnable () {
		if(PlayerControl.itemindex<_CL.Length)
	{
		GetComponent<SpriteRenderer>().color = new Color(_CL[PlayerControl.itemindex].r,_CL[PlayerControl.itemindex].g,_CL[PlayerControl.itemindex].b);
		GetComponentInChildren<ParticleSystem>().startColor = new Color(_CL[PlayerControl.itemindex].r,_CL[PlayerControl.itemindex].g,_CL[PlayerControl.itemindex].b);
	}
	}
}
