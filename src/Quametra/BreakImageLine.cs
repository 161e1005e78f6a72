/*
 * Shows the Image on this object only while the AssetLocalization sprite list has an entry whose
 * language matches the saved language, checking again every frame and hiding the image when the
 * lookup returns null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Quametra
{
    public class BreakImageLine : MonoBehaviour
    {
        AssetLocalization asset;
        Image img;

        void Start()
        {
            asset = GetComponent<AssetLocalization>();
            img = GetComponent<Image>();
        }

        void Update()
        {
            var select = Array.Find(asset.sprites.ToArray(), a => a.lingua == KawaiiAutoSave.Instance.kawaiiSaveFile.lingua);

            if (select != null)
            {
                img.enabled = true;
            }
            else
            {
                img.enabled = false;
                return;
            }
        }
    }
}
