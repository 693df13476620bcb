/*
 * On each enable, turns off emission on every particle system in the hierarchy, waits one frame,
 * then turns emission back on and restarts each system with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{

    ParticleSystem[] systems;
    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (var ps in systems)
        {
            ps.enableEmission = false;
        }

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;
        foreach (var ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }
}
