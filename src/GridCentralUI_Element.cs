/*
 * Holds a list of objects and sets every one of them active or inactive together.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridCentralUI_Element : MonoBehaviour {


    [SerializeField] List<GameObject> habilitar;
    public void _habilitarElementos(bool status)
    {
        foreach (GameObject go in habilitar)
        {
            go.SetActive (status);
        }
    }
}
