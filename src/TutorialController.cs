/*
 * Shows the PC attack tutorial once per save. If the save flag is already set, nothing happens.
 * Otherwise it hides the mobile object, shows the PC object, sets the flag and hides the PC object
 * after timeToOff seconds of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public GameObject pc;

    public GameObject mobile;

    public float timeToOff = 3;

    void Start()
    {
        if (KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialAtaque) return;
        
        mobile.SetActive(false);
        pc.SetActive(true);

        // The flag is set before the delay starts, so the tutorial counts as seen even if the
        // scene ends before it is hidden.
        KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialAtaque = true;
        
        StartCoroutine(Desativar(timeToOff));
        
    }

    IEnumerator Desativar(float time)
    {
        yield return new WaitForSeconds(time);
        
        pc.SetActive(false);

    }

}
