/*
 * Picks, among a grid's child elements, the one nearest a central point and sets that element's
 * objects on or off, switching the others off. Start fills the list from list_grid's children
 * before _ativar scans it, since the scan starts from index 0 and fails on an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridCentralUI : MonoBehaviour
{
    [Header ("Insira o item que agrega os elementos")]
    [SerializeField] Transform list_grid;
    [Header ("Ponto central da lista scroll")]
    [SerializeField] Transform ponto_central_list;

    [Space (20)]
    [SerializeField] List<GridCentralUI_Element> _elementos;

    // Use this for initialization
    void Start()
    {
        _elementos = new List<GridCentralUI_Element> ();
        recuperarElementos ();
             _ativar(true);
    }

    GridCentralUI_Element verificarElementoMaisProximo()
    {
        GridCentralUI_Element elementoMaisProximo = _elementos [0];
        foreach (GridCentralUI_Element element in _elementos)
        {
            // Each non-leader is turned off as the loop passes it, and a displaced leader is
            // turned off when it is replaced, so only the returned element keeps its state.
            if (element != elementoMaisProximo)
            {
                ativarElemento (element, false);
            }

            // Only x and y count; on a tie the earlier element stays the leader, as the test below
            // is strict.
            var distanciaMaisProximo = Vector2.Distance (ponto_central_list.position, elementoMaisProximo.transform.position);
            var distanciaElemento = Vector2.Distance (ponto_central_list.position, element.transform.position);

            //Ver se o elemento que esta sendo analizando esta mais proximo do que o elemento analizado 
            if (distanciaElemento < distanciaMaisProximo)
            {
                ativarElemento (elementoMaisProximo, false);
                elementoMaisProximo = element;
            }
        }
        return elementoMaisProximo;
    }
    public void _ativar(bool status)
    {
        ativarElemento (verificarElementoMaisProximo (), status);
    }

    void ativarElemento(GridCentralUI_Element e, bool status)
    {
        e._habilitarElementos (status);
    }

    void recuperarElementos()
    {
        for (int i = 0; i < list_grid.childCount; i++)
        {
            _elementos.Add (list_grid.GetChild (i).GetComponent<GridCentralUI_Element> ());
        }
    }
}
