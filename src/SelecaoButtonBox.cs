/*
 * On click, sends +1 when passarDireita is set and -1 otherwise to the IButtonClick receiver held
 * in Ob.
 */
using UnityEngine;

/// <summary>
/// Componente responsavel em enviar o evento de click
/// </summary>
[AddComponentMenu("Quametra/GUI/Selecao/ Selecao Button Box")]
public class SelecaoButtonBox : MonoBehaviour
{

    /// <summary>
    /// SelecaoObjetosBox assigns itself here in its Start; a click before any receiver is set would
    /// call through null.
    /// </summary>
    private IButtonClick<int> ob;

    [SerializeField]
    private bool passarDireita;

    private void Start()
    {
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            clicado();
        });
    }

    private void clicado()
    {
        if (passarDireita)
        {
            ob.clicar(1);
        }
        else
        {
            ob.clicar(-1);
        }
    }

    public IButtonClick<int> Ob
    {
        get { return ob; }
        set { ob = value; }
    }
}
