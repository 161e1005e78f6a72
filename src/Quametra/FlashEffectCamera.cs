/*
 * Fades a sprite from transparent to opaque white over timeFlash seconds and then hides it.
 * _FlashLight restarts the effect and cancels any pending hide.
 */
using UnityEngine;

namespace Quametra
{
    public class FlashEffectCamera : MonoBehaviour
    {
        [Header("Configuração Flash Camera")]
        public SpriteRenderer ImageFlash;

        [Range(0.1f, .5f)]
        public float timeFlash;
        bool acender;
        float contador;
        private void Start()
        {
            ImageFlash.gameObject.SetActive(false);
        }
        void Update()
        {
            if (acender && contador <= timeFlash)
            {
                ImageFlash.color = new Color(1, 1, 1, Mathf.Lerp(0, 1, contador / timeFlash));
                contador += Time.deltaTime;
            }
        }
        public void _FlashLight()
        {
            ImageFlash.gameObject.SetActive(true);
            acender = true;
            contador = 0;
            CancelInvoke();
            // The hide is scheduled by method name, so it only runs while desabilitarFlash keeps
            // that name. Update stops raising the alpha once contador passes timeFlash.
            Invoke("desabilitarFlash", timeFlash);

        }
        void desabilitarFlash()
        {
            acender = false;
            ImageFlash.gameObject.SetActive(false);
        }
    }
}
