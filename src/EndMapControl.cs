/*
 * Requests the next map segment 2.5 units ahead when the main camera enters, and destroys this
 * segment two seconds after the camera leaves.
 */
using UnityEngine;

public class EndMapControl : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "MainCamera")
		{
			ManageMap._ManageMAp.callmap(new Vector2(transform.position.x + 2.5f, 0));
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "MainCamera")
		{
			Destroy(transform.parent.gameObject, 2f);
		}
	}
}
