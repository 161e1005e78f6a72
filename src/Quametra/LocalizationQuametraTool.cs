using System;
using UnityEngine;

namespace Quametra
{
    /// <summary>
    /// Tipos das traduções por língua que os AssetLocalization guardam. A língua é o número salvo em
    /// kawaiiSaveFile.lingua (os valores de Define.Lingua).
    /// </summary>
    public static class LocalizationQuametraTool
    {
        /// <summary>
        /// Imagem a exibir numa língua.
        /// </summary>
        [Serializable]
        public class TraducaoSprites
        {
            public int lingua;
            public Sprite sprite;
        }

        /// <summary>
        /// Texto a exibir numa língua.
        /// </summary>
        [Serializable]
        public class TraducaoTexto
        {
            public int lingua;
            public string texto;
        }
    }
}
