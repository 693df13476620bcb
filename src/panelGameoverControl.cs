/*
 * Pops the panel in on enable and shows five times counths plus one, e.g. 2 gives 15.
 */
using UnityEngine;

public class panelGameoverControl : MonoBehaviour {

	public UILabel text;
	void OnEnable () {
		transform.localScale = Vector3.zero;
		LeanTween.scale(gameObject, new Vector3(1,1,1), 0.6f).setEase(LeanTweenType.easeOutBack);
		text.text = (5*(1+PlayerControl.counths))+string.Empty;
	}
}
