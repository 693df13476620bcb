/*
 * Tab switch: clickdowm shows this tab's panel and hides the other three, colours this tab's
 * sprite brown and the other three tabs blue, then plays a tap sound.
 */
using UnityEngine;

public class GridButtoncontrol : MonoBehaviour 
{
	public GameObject thispanel;
	public GameObject panel1;
	public GameObject panel2;
	public GameObject panel3;
	
	public UISprite grid1;
	public UISprite grid2;
	public UISprite grid3;
	
	public void clickdowm()
	{
		thispanel.SetActive(true);
		panel1.SetActive(false);
		panel2.SetActive(false);
		panel3.SetActive(false);
		
		
		GetComponent<UISprite>().spriteName = "Tab Brown";
		grid1.spriteName = "Tab BLUE";
		grid2.spriteName = "Tab BLUE";
		grid3.spriteName = "Tab BLUE";
		AudioControll._audi.opensound("button_tap");
	}
}
