/*
 * Gives the object a random starting orientation, then moves it along its own local axis at speed
 * units per second each frame.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
    public bool gravity = false;
    public float speed = 30f;
    public Vector3 rotation = Vector3.forward;
    public Vector3 axis = Vector3.forward;

    private Vector3 dir;

    void Start()
    {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
        // Scaling by rotation zeroes each angle whose component is zero, so the default forward
        // keeps only a random Z roll.
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
    }

    void Update()
    {
        transform.Translate(axis * speed * Time.deltaTime, Space.Self);
    }
}
