/*
 * Five-second countdown shown on txt. A second does not count while either gem panel is open,
 * because i is raised before it is lowered. When the count reaches 1, play continues through the
 * may(Clone) object and loads Resume half a second later.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class clockControl : MonoBehaviour {

	public UILabel txt;
	public GameObject _calltoGem;
	public GameObject _ShopGem;

	void OnEnable(){
		StartCoroutine("countTime");
	}

	IEnumerator countTime()
	{
		int i = 5;
		while(i>0)
		{
			txt.text = i +"";
			yield return new WaitForSeconds (1);
			if(_calltoGem.activeInHierarchy || _ShopGem.activeInHierarchy)
			{
				i++;
			}
			if(i == 1)
			{
				play();
			}
			i--;
		}
	}
	
	public void play()
	{
		GameObject.Find("may(Clone)").GetComponent<maycontrol>().choi();
		MasterAudio.StopEverything();
		Invoke("clickplay" , 0.5f);
		StopCoroutine ("countTime");
	}
	void clickplay()
	{
		Application.LoadLevel("Resume");
		GameObject.Find("may(Clone)").GetComponent<maycontrol>().outplay();
	}
}
