/*
 * Popup that den scales in to double size and di scales out and hides. The dailyPar collider stays
 * off while the popup is open and turns back on once it has closed.
 */
using UnityEngine;

public class dailyBoxControl : MonoBehaviour 
{
	public BoxCollider dailyPar;
	
	public void den()
	{
		gameObject.SetActive(true);
		LeanTween.scale(gameObject , new Vector3(2,2,2) , 0.5f).setEase(LeanTweenType.easeOutBack);
		dailyPar.enabled = false;
		AudioControll._audi.opensound("button_tap");
	}
	
	public void di()
	{
		AudioControll._audi.opensound("button_tap");
		LeanTween.scale(gameObject , Vector3.zero , 0.5f).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			dailyPar.enabled = true;
			gameObject.SetActive(false);
		});
	}
}
