/*
 * Destroys its own GameObject one second after Start, through a coroutine that waits and then
 * destroys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleScript : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(particletime());
    }

    void Update()
    {
    }

    IEnumerator particletime() {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
