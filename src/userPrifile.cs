/*
 * Component holding a user's profile fields and score, with no behaviour.
 */
using UnityEngine;

public class userPrifile : MonoBehaviour {

	public string facebookID;
	public string name;
	public string urlImage;
	public int score;
	public string email;
	public string birthday;
	public string position;
}
