/*
 * Attaches an id plus per-language sprite and text translation lists to a game object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Quametra
{
    using static LocalizationQuametraTool;

    public class AssetLocalization : MonoBehaviour
    {
        public string id;
        public List<TraducaoSprites> sprites;
        public List<TraducaoTexto> fonte;
    }
}
