/*
 * Counts down effectDuration seconds from each enable, then stops the particle system with its
 * children and disables any CFX3_Demo_Translate on the same object, halting its movement.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
    private float timer;
    public float effectDuration = 2.5f;

    void OnEnable()
    {
        timer = effectDuration;
    }

    void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);

                CFX3_Demo_Translate demo = gameObject.GetComponent<CFX3_Demo_Translate>();
                if (demo != null) demo.enabled = false;
            }
        }
    }
}
