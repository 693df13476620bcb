/*
 * Returns to the Home scene on the Escape key or through outShop.
 */
using UnityEngine;

public class camerashopControl : MonoBehaviour 
{
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			outShop();
		}
	}
	
	public void outShop()
	{
		Application.LoadLevel("Home");
	}
}
