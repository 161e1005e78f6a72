/*
 * Restarts a particle effect and hides its object after a delay: reset() stops and replays the
 * ParticleSystem, fetching it if Start has not run yet, then deactivates the GameObject after
 * timeToDesactive seconds.
 */
using System.Collections;
using UnityEngine;


public class AcaoParticula : MonoBehaviour {
    ParticleSystem particulas;

    public float timeToDesactive = 2.0f;

    void Start () {
        particulas = GetComponent<ParticleSystem>();
    }

    public void reset()
    {
        if (particulas == null)
        {
            particulas = GetComponent<ParticleSystem>();
        }
        particulas.Stop();
        particulas.Play();
        StartCoroutine(desativarObjeto());
    }

    IEnumerator desativarObjeto()
    {
        yield return new WaitForSeconds(timeToDesactive);
        gameObject.SetActive(false);
    }
    
}
