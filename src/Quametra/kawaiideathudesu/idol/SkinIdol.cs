/*
 * Inspector data for one purchasable idol skin: its types, currency, per-platform prices, sprites,
 * an animator controller and named skill animators.
 */
using UnityEngine;

namespace Quametra.kawaiideathudesu.idol
{
    [System.Serializable]
    public class SkinIdol
    {
        public string Name;
        public TipoIdol tipoIdol;
        public TipoSkin tipoSkin;
        public TipoMonetario monetario;
        public int precoMobile;
        public int precoPc;
        public Sprite SkinPreview;
        public Sprite SoulIcon;
        public Sprite GemSoulIcon;
        public Sprite DarkGemIcon;
        public RuntimeAnimatorController AnimatorCreationObject;
        public SkinHabilidade[] habilidadeSkin;

        [System.Serializable]
        public class SkinHabilidade
        {
            /// <summary>
            /// HabilidadeIdol.TrocarSkinHabilidade returns the animator of the first entry whose
            /// nome equals the requested name.
            /// </summary>
            public string nome;

            public RuntimeAnimatorController AnimadorCriacaoObjecto;
        }
    }

}
