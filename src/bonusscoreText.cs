/*
 * Pops up a "+score" label. hien restarts the grow tween and cancels any pending hide, so repeated
 * calls keep it shown. di shrinks and hides it one second after the last call.
 */
using UnityEngine;

public class bonusscoreText : MonoBehaviour {

	public UILabel _lb;
	
	public void hien(int score)
	{
		gameObject.SetActive(true);
		AudioControll._audi.opensound("coin_bonus");
		LeanTween.cancel(gameObject);
		CancelInvoke("di");
		transform.localScale = Vector3.zero;
		_lb.text = "+" + score + "";
		LeanTween.scale(gameObject , new Vector3(1,1,1), 0.4f).setEase(LeanTweenType.easeOutBack);
		
		Invoke("di" ,1);
	}
	
	void di()
	{
		LeanTween.scale(gameObject , Vector3.zero , 0.2f).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			gameObject.SetActive(false);
		});
	}
}
