/*
 * Cycles through the children of agregador as selectable modes and loads the scene for the chosen
 * one. Start collects the children in order; each step toggles off the previous child, moves the
 * index with wraparound and toggles on the new one. sceneName is indexed by the same position, so
 * it needs one entry per child.
 */
using Quametra;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Responsavel em inserir os objetos que estao nas caixas e seleciona-los de acordo com os parametros
/// Expanda esse codigo para controlar mais caixas com mais botoes
/// </summary>
[RequireComponent(typeof(SceneManagerQuametra))]
public class SelecaoModos : MonoBehaviour
{
    [Header("Objetos de Modos")]
    [Tooltip("Esse elemento é preenchido internamente no Agregador")]
    [SerializeField]
    private List<GameObject> modos;
    [Header("Local onde estão os objetos Modos")]
    [SerializeField]
    private Transform agregador;

    private int posicaoAnterior;
    /// <summary>
    /// Stepping below 0 wraps to the last child and stepping past the end wraps to 0: with 3 modes,
    /// -1 from 0 gives 2 and +1 from 2 gives 0.
    /// </summary>
    private int posicaoAtual;
    [SerializeField]
    private string[] sceneName;

    private void Start()
    {
        modos = new List<GameObject>();

        for (int i = 0; i < agregador.childCount; i++)
        {
            modos.Add(agregador.GetChild(i).gameObject);
        }
    }

    public void _passarProximo(int posicao)
    {
        habilitarObjeto(posicaoAnterior);
        posicaoAtual += posicao;

        if (posicaoAtual < 0)
        {
            posicaoAtual = modos.Count - 1;
        }
        else if (posicaoAtual >= modos.Count)
        {
            posicaoAtual = 0;
        }

        posicaoAnterior = posicaoAtual;
        habilitarObjeto(posicaoAtual);

    }

    private void habilitarObjeto(int posicao)
    {
        // Toggles rather than sets, so the display is right only if the child at the current
        // position is the single active one.
        modos[posicao].gameObject.SetActive(!modos[posicao].gameObject.activeSelf);
    }

    public void _escolherModo()
    {
        // Loads the scene whose name sits at the same index as the shown mode.
        GetComponent<SceneManagerQuametra>()._carregarScene(sceneName[posicaoAtual]);
    }
}
