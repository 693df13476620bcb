/*
 * Scrolls the camera right at speed units per second until the player dies, sets the running time
 * scale to 0.9, enables ChangBg's chosen effect and routes Escape to pause.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject[] eff;
    public static float speed;
    void Start()
    {
        Time.timeScale = 0.9f;
        speed = 6f;
        eff[ChangBg.indexspr].SetActive(true);
    }
    void Update()
    {
        if (!PlayerControl._isdie)
            transform.Translate(Vector3.right * Time.smoothDeltaTime * speed);
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonControlPlay.instace.pauseBt();
        }
    }
}
