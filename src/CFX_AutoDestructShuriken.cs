/*
 * Polls the particle system every half second after each enable and, once it and its children have
 * no live particles, deactivates or destroys the game object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive ()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (false == this.GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                    else
                        GameObject.Destroy(this.gameObject);
                // Ends the coroutine, so a later re-enable starts a fresh check.
                break;
            }
        }
    }
}
