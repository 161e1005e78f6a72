using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.UI;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// Item de skin no painel de skins da loja. O preco vem da skin da idol (precoPc) e e
    /// preenchido pelo LojaSkin.
    /// </summary>
    [System.Serializable]
    public struct SkinLojaStruct
    {
        public TipoSkin tipoSkin;
        public Button BotaoBuySkin;
        public Text textoPreco;
        public Button BotaoEscolherSkin;
        [Tooltip("Marca exibida quando esta skin e a escolhida")]
        public GameObject Escolhida;
        [ReadOnly]
        public int preco;
    }
}
