using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// Elementos do painel de pacotes da loja: remocao de ads e pacotes de souls.
    /// </summary>
    [System.Serializable]
    public class PacksCompras
    {
        public enum TipoPack
        {
            Ads,
            Small,
            Medium,
            Large
        }

        /// <summary>
        /// Um pacote de souls: botao de compra e texto com o preco da loja.
        /// </summary>
        [System.Serializable]
        public class Pacote
        {
            public TipoPack tipo;
            public Button ComprarPack;
            public Text PrecoPack;
        }

        [Header("Remocao de Ads")]
        [Tooltip("Exibido quando o jogador ja removeu os ads")]
        public GameObject AdsRemovidos;
        public Button RemoverAds;
        public Text PrecoRemoverAds;

        [Header("Pacotes de Souls")]
        public List<GameObject> TitleHeaderPackCompras;
        public List<Pacote> pacotes;
    }
}
