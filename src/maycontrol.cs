/*
 * Animator helper kept across scenes: choi plays may, outplay plays may1 and half a second later
 * triggers the pause click.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class maycontrol : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	public void choi()
	{
		GetComponent<Animator>().Play("may");
	}
	public void outplay()
	{
		GetComponent<Animator>().Play("may1");
		Invoke("onclick",0.5f);
	}
	void onclick()
	{
		ButtonControlPlay.instace.OnPauseClick();
	}
}
