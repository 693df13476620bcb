/*
 * Shop item button with two modes chosen by check. Without check, push spends gold on the next
 * level of IdValue. With check, the item is one choice for the slot _namepre. Start and Update
 * compare the saved choice with IdValue, resize this object's click box, tint the parent sprite
 * and swap this sprite between upgrade and equip. In this mode push either equips the item or buys
 * its next level. Prices and stat values come from the textSpriceControl and textvalueControl on
 * the two labels, indexed by the current level.
 */
using UnityEngine;

public class UpgreadButton : MonoBehaviour 
{
	public string typevalue = "time";
	public string IdValue;
	public UILabel lbSprice;
	public UILabel lbValuee;
	public UISprite spr;
	public UILabel lbBar;
	public int maxvl;
	UISprite _spr;
	BoxCollider _box;
	public bool check; 
	UISprite thisSpr;
	public GameObject _gold;
	public string _namepre = "SLpet";
	public string _defaulvalue = "lvpet1";
	public GameObject calltoGold;
	/// <summary>
	/// buy means this item is the saved choice, so pressing upgrades it; equid means it is not, so
	/// pressing equips it.
	/// </summary>
	stt _stt;
	
	void Start () 
	{
		_box = GetComponent<BoxCollider>();
		thisSpr = GetComponent<UISprite>();
		_spr = transform.parent.GetComponent<UISprite>();
		if(check)
		{
			// The chosen item gets a short centred box (82 high) and a pink tint. Other items get
			// a tall box (470 high, shifted up 195) and a white tint.
			if( PlayerPrefs.GetString(_namepre,_defaulvalue) == IdValue)
			{				
				_stt = stt.buy;
				_box.size = new Vector3(259,82,0);
				_box.center = Vector3.zero;
				_spr.color = new Color(1,0.87f,0.87f,1);
			}
			else
			{
				_stt = stt.equid;
				_box.size = new Vector3(259,470,0);
				_box.center = new Vector3(0,195,0);
				_spr.color = new Color(1,1,1,1);
			}
		}
	}
	
	void Update () 
	{
		if(check)
		{
			if( PlayerPrefs.GetString(_namepre,_defaulvalue) == IdValue)
			{				
				_stt = stt.buy;
				// The height check stops the box and tint from being rewritten every frame once
				// they already match.
				if(_box.size.y != 82)
				{
					_box.size = new Vector3(259,82,0);
					_box.center = Vector3.zero;
					_spr.color = new Color(1,0.87f,0.87f,1);
				}
			}
			else
			{
				_stt = stt.equid;
				if(_box.size.y != 470)
				{
					_box.size = new Vector3(259,470,0);
					_box.center = new Vector3(0,195,0);
					_spr.color = new Color(1,1,1,1);
				}
			}
			
			if(_stt == stt.buy && thisSpr.spriteName !="button")
			{
				thisSpr.spriteName = "button";
				_gold.SetActive(true);
				lbSprice.gameObject.SetActive(true);
			}
			else if(_stt == stt.equid && thisSpr.spriteName !="equip")
			{
				thisSpr.spriteName = "equip";
				_gold.SetActive(false);
				lbSprice.gameObject.SetActive(false);
			}
		}
	}
	
	public void push()
	{
		if(!check)
		{
			if(PlayerPrefs.GetInt(IdValue) < maxvl)
			{
				// Price and stat are indexed by the level before it is raised. For example, level
				// 0 pays price[0], saves value[0] under typevalue + IdValue, then becomes 1.
				if(PlayerPrefs.GetInt("gold") >= lbSprice.GetComponent<textSpriceControl>().price[PlayerPrefs.GetInt(IdValue)])
				{
					PlayerPrefs.SetInt("gold" , PlayerPrefs.GetInt("gold") - lbSprice.GetComponent<textSpriceControl>().price[PlayerPrefs.GetInt(IdValue)]);
					PlayerPrefs.SetFloat(typevalue + IdValue + "" , lbValuee.gameObject.GetComponent<textvalueControl>().value[PlayerPrefs.GetInt(IdValue)]);
					PlayerPrefs.SetInt(IdValue , PlayerPrefs.GetInt(IdValue) + 1);
				}
				else
				{
					calltoGold.SetActive(true);
				}
				// Plays whether or not the purchase went through.
				AudioControll._audi.opensound("buying_item");
			}
		}
		else
		{
			if(_stt == stt.equid)
			{
				PlayerPrefs.SetString(_namepre , IdValue);
				_stt = stt.buy;
				_gold.SetActive(true);
				lbSprice.gameObject.SetActive(true);
				AudioControll._audi.opensound("button_tap");
			}
			else
			{
				// Selectable items stop one level lower than plain upgrades (maxvl - 1 instead of
				// maxvl).
				if(PlayerPrefs.GetInt(IdValue) < maxvl - 1)
				{
					if(PlayerPrefs.GetInt("gold") >= lbSprice.GetComponent<textSpriceControl>().price[PlayerPrefs.GetInt(IdValue)])
					{
						PlayerPrefs.SetInt("gold" , PlayerPrefs.GetInt("gold") - lbSprice.GetComponent<textSpriceControl>().price[PlayerPrefs.GetInt(IdValue)]);
						PlayerPrefs.SetFloat(typevalue + IdValue + "" , lbValuee.gameObject.GetComponent<textvalueControl>().value[PlayerPrefs.GetInt(IdValue)]);
					Debug.Log(typevalue + IdValue + ".................." +  lbValuee.gameObject.GetComponent<textvalueControl>().value[PlayerPrefs.GetInt(IdValue)]);
						PlayerPrefs.SetInt(IdValue , PlayerPrefs.GetInt(IdValue) + 1);
					}
					else
					{
						calltoGold.SetActive(true);
					}
					AudioControll._audi.opensound("buying_item");
				}
			}
			// Clearing these flags makes changbonusnv and changbonuspet rewrite the stored bonuses
			// on their next Update.
			changbonusnv.chang = false;
			changbonuspet.chang = false;
		}
		
	}
	
	public enum stt
	{
		equid = 0,
		buy = 1
	}
}
