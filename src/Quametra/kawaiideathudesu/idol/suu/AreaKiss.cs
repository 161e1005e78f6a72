using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;

namespace Quametra.kawaiideathudesu.idol.suu
{
    /// <summary>
    /// O feitiço do beijo da Suu (objeto do pool de Kiss): voa para o lado do beijo e enfeitiça,
    /// pelo Kiss.EnfeiticarInimigo, cada fã que alcança, até sumir depois de TempoVida. O objeto
    /// precisa de um Collider2D trigger.
    /// </summary>
    public class AreaKiss : MonoBehaviour
    {
        [Tooltip("Velocidade com que o feitiço voa")]
        public float Velocidade = 6f;
        [Tooltip("Segundos até o feitiço sumir")]
        public float TempoVida = 1.5f;

        private Kiss _kiss;

        //esquerda true = o beijo foi para a esquerda
        public void Init(bool esquerda)
        {
            if (_kiss == null)
            {
                _kiss = ControladorIdol.Instance.getIdol().GetComponent<Kiss>();

                // o feitiço usa o animador da skin escolhida, quando ela tem um para ele
                RuntimeAnimatorController animadorSkin = _kiss.TrocarSkinHabilidade("Feitico");
                if (animadorSkin != null && GetComponent<Animator>() != null)
                {
                    GetComponent<Animator>().runtimeAnimatorController = animadorSkin;
                }
            }

            // como os fãs, o feitiço anda para a sua direita; 180 graus em y o leva para a esquerda
            transform.eulerAngles = esquerda ? new Vector3(0, 180, 0) : Vector3.zero;

            CancelInvoke("Desativar");
            Invoke("Desativar", TempoVida);
        }

        void Update()
        {
            transform.Translate(Vector3.right * Velocidade * Time.deltaTime);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (!other.CompareTag("Enemy"))
            {
                return;
            }
            AcaoInimigo fa = other.GetComponent<AcaoInimigo>();
            // um fã já enfeitiçado não é enfeitiçado de novo, senão voltaria a andar para a idol
            if (fa == null || fa.InimigoMorto || fa.CollisionEspecific != null)
            {
                return;
            }
            _kiss.EnfeiticarInimigo(fa);
        }

        private void Desativar()
        {
            gameObject.SetActive(false);
        }
    }
}
