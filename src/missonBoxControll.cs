/*
 * On enable waits half a second, scales in and shows both labels, then after 1.5 seconds scales
 * out and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class missonBoxControll : MonoBehaviour {

	public GameObject lb1;
	public GameObject lb2;
	void OnEnable()
	{
		StartCoroutine(an());
	}
	IEnumerator an()
	{
		yield return new WaitForSeconds(0.5f);
		LeanTween.scale(gameObject, new Vector2(1,1), 0.3f).setEase(LeanTweenType.easeOutBack);
		lb1.SetActive(true);
		lb2.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		LeanTween.scale(gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() => 
		{		
			Destroy(gameObject);
		});
	}
}
