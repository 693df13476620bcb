/*
 * Plays MasterAudio sounds through a scene-surviving singleton, skipping background and effect
 * sounds when the PlayerPrefs keys "openbg" or "opensound" hold anything but 0.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class AudioControll : MonoBehaviour
{

    public static AudioControll _audi;

    void Start()
    {
        _audi = this;
        DontDestroyOnLoad(gameObject);
    }
    public void openbg(string str)
    {
        if (PlayerPrefs.GetInt("openbg", 0) == 0)
        {
            MasterAudio.PlaySound(str);
        }
    }
    public void opensound(string str)
    {
        if (PlayerPrefs.GetInt("opensound", 0) == 0)
        {
            MasterAudio.PlaySound(str);
        }
    }
}
