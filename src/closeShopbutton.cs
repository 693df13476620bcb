/*
 * Closes the shop and applies the saved choices to the in-game models: the character skeleton from
 * _skeData by SLnv, and the pet skeleton from _skedata1 by pet number.
 */
using UnityEngine;

public class closeShopbutton : MonoBehaviour 
{
	public GameObject _this;
	public SkeletonAnimation _nv;
	public SkeletonAnimation _thu;
	public SkeletonDataAsset[] _skeData;
	public SkeletonDataAsset[] _skedata1;
	public Rigidbody2D _rig;
	public Animator _ani;
	public curentbonus _cur;
	public void click()
	{
		_this.SetActive(false);
		AudioControll._audi.opensound("button_tap");
		if(_cur != null)
		{
			_cur.callstart();
		}
		if(PlayerPrefs.GetString("SLnv" , "lvnv1") == "lvnv1")
		{
			_nv.skeletonDataAsset = _skeData[0];
		}
		else
		{
			_nv.skeletonDataAsset = _skeData[1];
		}
		_nv.Reset();
		// Only the last character of the SLpet string is read; for example, lvpet3 gives pet 3 and
		// index 2.
		int pet = System.Convert.ToInt32(PlayerPrefs.GetString("SLpet" , "lvpet1")[PlayerPrefs.GetString("SLpet" , "lvpet1").Length -1].ToString());
		// Pet 2 is placed at height 1.2 with its collider off, a kinematic body and the animator
		// on. Other pets return to height 0 with physics on and the animator off.
		if(pet == 2)
		{
			_thu.skeletonDataAsset = _skedata1[1];
			_thu.Reset();
			_thu.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			_rig.isKinematic = true;
			_thu.transform.localPosition =  new Vector3(_thu.transform.localPosition.x,1.2f,10);
			_ani.enabled = true;
			
		}
		else
		{
			_thu.skeletonDataAsset = _skedata1[pet-1];
			_thu.gameObject.GetComponent<BoxCollider2D>().enabled = true;
			_rig.isKinematic = false;
			_ani.enabled = false;
			_thu.transform.localPosition =  new Vector3(_thu.transform.localPosition.x,0,10);
			_thu.Reset();
		}
	}
}
