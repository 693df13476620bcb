/*
 * Popup that on enable shows sprite t plus PlayerControl._thu, pops in with an elastic scale, then
 * 50 frames later slides left, sets timescale to 0.9 and hides itself.
 */
using UnityEngine;

public class effquaiControl : MonoBehaviour {

	private bool creat = false;
	float count=0.0f;
	public UISprite _spr;
	void OnEnable()
	{
		creat = false; 
		if(_spr != null)
		{
			_spr.spriteName = "t"+(int)PlayerControl._thu;
		}
		count = 0.0f;
		transform.localScale = Vector3.zero;
		transform.localPosition = new Vector2(2,184);

		// Ignores time scale so the tween runs while the game is slowed or stopped.
		LeanTween.scale(gameObject, new Vector3(1,1,1), 0.6f).setEase(LeanTweenType.easeOutElastic).setIgnoreTimeScale(true).setOnComplete(() => {	
			creat = true;		
		});
	}
	void Update () {
		if(creat)
		{
			// Counts frames, not seconds.
			count++;
			if(count ==50.0f)
			{
				LeanTween.moveLocal(gameObject, new Vector2(-974,184), 0.2f).setIgnoreTimeScale(true).setOnComplete(() => {	
					Time.timeScale = 0.9f;
					gameObject.SetActive(false);
				});
				creat = false;
			}
		}
	}
}
