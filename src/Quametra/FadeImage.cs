/*
 * Fades the alpha of a UI Image, or of a SpriteRenderer when no Image is set, between minimo and
 * maximo over duracao seconds. A public _fade call records the start time, picks the direction and
 * sets the active flag; Update then eases alpha with Mathf.SmoothStep each frame, and an Invoke of
 * finalizarOperacaoFade after the duration stops the updates and snaps alpha to the end value.
 * Unscaled time is used, so fades still run while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quametra
{
    [AddComponentMenu("Quametra/GUI/FadeImage")]
    public class FadeImage : MonoBehaviour
    {
        [SerializeField]
        Image imagem;
        [SerializeField]
        SpriteRenderer sprite;
        [SerializeField]
        float minimo = 0, maximo = 1, duracao = 2;
        float startTime, finishTime;
        bool madeFadeIn;
        bool fadeOparation;


        private void Start()
        {
            definirTempo();
        }

        private void Update()
        {
            if (fadeOparation)
            {
                if (madeFadeIn)
                {
                    realizarFadeIn();
                }
                else
                {
                    realizarFadeOut();
                }

            }

        }

        void realizarFadeIn()
        {
            // t grows from 0 at the start to 1 after duracao seconds and SmoothStep clamps it;
            // with the defaults 0, 1 and 2, one second in gives alpha 0.5.
            var t = (Time.unscaledTime - startTime) / duracao;
            if (imagem != null)
            {
                imagem.color = new Color(imagem.color.r, imagem.color.g, imagem.color.b, Mathf.SmoothStep(minimo, maximo, t));
            }
            else
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.SmoothStep(minimo, maximo, t));
            }

        }

        void realizarFadeOut()
        {
            var t = (Time.unscaledTime - startTime) / duracao;
            if (imagem != null)
            {
                imagem.color = new Color(imagem.color.r, imagem.color.g, imagem.color.b, Mathf.SmoothStep(maximo, minimo, t));
            }
            else
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.SmoothStep(maximo, minimo, t));
            }

        }

        void definirTempo()
        {
            startTime = Time.unscaledTime;
        }

        void finalizarOperacaoFade()
        {
            fadeOparation = false;
            var alvo = madeFadeIn ? maximo : minimo;
            if (imagem != null)
            {
                imagem.color = new Color(imagem.color.r, imagem.color.g, imagem.color.b, alvo);
            }
            else
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alvo);
            }
        }

        //Funçoes publicas para serem chamadas em eventos
        public void _fade(float duracao, bool fade)
        {
            // A duration of zero keeps the current duracao, which also times the finishing Invoke
            // below.
            if (duracao != 0)
            {
                this.duracao = duracao;
            }
            definirTempo();
            madeFadeIn = fade;
            fadeOparation = true;
            // Cancelling pending invokes stops an earlier fade's finish call from ending this new
            // fade early.
            CancelInvoke();
            Invoke("finalizarOperacaoFade", this.duracao);
        }

        public void _fade(bool fade)
        {
            definirTempo();
            madeFadeIn = fade;
            fadeOparation = true;
            CancelInvoke();
            Invoke("finalizarOperacaoFade", duracao);
        }
    }
}
