/*
 * Lets a row of objects under agregador be browsed with arrow buttons. Start collects the children
 * in order and registers this component with every SelecaoButtonBox in botoes, which then calls
 * clicar with +1 or -1. Each step toggles off the previous object, moves the index with wraparound
 * and toggles on the new one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Responsavel em inserir os objetos que estao nas caixas e seleciona-los de acordo com os parametros
/// Expanda esse codigo para controlar mais caixas com mais botoes
/// </summary>
[AddComponentMenu("Quametra/GUI/Selecao/ Selecao Box Object")]
public class SelecaoObjetosBox : MonoBehaviour, IButtonClick<int>
{
    [Header("Objetos Pertencentes a caixas diferentes")]
    [Tooltip("Esse elemento é preenchido internamente no Agregador")]
    [SerializeField]
    private List<GameObject> _objetos;
    [Header("Local onde estão os objetos em suas respectivas caixas")]
    [SerializeField]
    private Transform agregador;

    [SerializeField]
    private SelecaoButtonBox[] botoes;

    private int posicaoAnterior;
    /// <summary>
    /// Wraps as a ring: with 4 objects, -1 from 0 gives 3 and +1 from 3 gives 0; any step that
    /// passes the end resets to 0 rather than taking a remainder.
    /// </summary>
    private int posicaoAtual;

    private void Start()
    {
        _objetos = new List<GameObject>();

        for (int i = 0; i < agregador.childCount; i++)
        {
            _objetos.Add(agregador.GetChild(i).gameObject);
        }

        foreach (var i in botoes)
        {
            // Must run before any of these buttons is clicked.
            i.Ob = this;
        }
    }

    public void _passarProximo(int posicao)
    {
        habilitarObjeto(posicaoAnterior);
        posicaoAtual += posicao;

        if (posicaoAtual < 0)
        {
            posicaoAtual = _objetos.Count - 1;
        }
        else if (posicaoAtual >= _objetos.Count)
        {
            posicaoAtual = 0;
        }

        posicaoAnterior = posicaoAtual;
        habilitarObjeto(posicaoAtual);

    }

    private void habilitarObjeto(int posicao)
    {
        // Toggling assumes only the object at the current position is active when a step begins.
        _objetos[posicao].gameObject.SetActive(!_objetos[posicao].gameObject.activeSelf);
    }

    public void clicar(int parametro)
    {
        _passarProximo(parametro);
    }
}
