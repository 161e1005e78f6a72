/*
 * Floats a ghost upward every frame and deactivates it a set number of seconds after setup. Setup
 * runs in Start and again on the first Update after reset clears the flag. Each run plays the
 * ghost sound, picks one of two animations and restarts the timer.
 */
using Quametra.Audio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AcaoFantasma : MonoBehaviour

{
    [Range(0,5)]
    public float timeToDesactive = 3;
    [Range(0,10)]
    public float speedToUp = 5;

    private bool iniciou;

    void Start() {
        acoesFantasmas();
    }

    void Update() {
        if (!iniciou) {
            acoesFantasmas();
        }

        transform.Translate(Vector3.up * speedToUp * Time.deltaTime);
    }

    void acoesFantasmas() {
        iniciou = true;
        AudioController.Instance.SomEfeitoFantasma();
        GetComponent<Animator>().SetBool("fantasma", Random.value >= 0.5f);
        StartCoroutine(desativarObjeto());
    }

    IEnumerator desativarObjeto() {
        yield return new WaitForSeconds(timeToDesactive);
        gameObject.SetActive(false);
    }

    public void reset() {
        iniciou = false;
    }
}
