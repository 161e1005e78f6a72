/*
 * Biter drives one biting attachment. Init stores damage, timings, recoil and speed, shows the
 * object and resets its hit list. Atacar fires the bite trigger and opens a window during which
 * OnTriggerStay2D hits each enemy at most once, followed by a slightly longer cooldown before the
 * next bite. Audio only groups the named sound actions that BiteSlime fills in.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;
namespace Quametra.kawaiideathudesu.idol.gummy
{
    [Serializable]
    public class Audio
    {

        /// <summary>
        /// Unity does not serialize delegates, so only AudioName comes from the inspector and
        /// Metodo is bound at runtime.
        /// </summary>
        public AudioAction[] _BiterAttack;
        [Serializable]
        public class AudioAction
        {
            public string AudioName;
            public Action Metodo;
        }
    }
    public class Biter : MonoBehaviour
    {

        private int _Dano;
        private float _Recuo;
        private float _TempoMordida;
        private float _TempoDesativar;
        private Animator _animador;
        private bool esperarAtacar;
        private bool atacando;
        private List<AcaoInimigo> _inimigos;
        private float _VelocidadeAnimacaoAtacar = 1f;
        public bool EsperarAtacar { get => esperarAtacar; }

        public void Init(int dano, float tempoMordida, float tempoDesativar, float recuo, float VelocidadeAnimacaoAtacar)
        {
            _Dano = dano;
            _TempoMordida = tempoMordida;
            _TempoDesativar = tempoDesativar;
            _Recuo = recuo;
            _VelocidadeAnimacaoAtacar = VelocidadeAnimacaoAtacar;
            gameObject.SetActive(true);

            // The animator is fetched, and its bite speed float set, only on the first Init.
            if (_animador == null)
            {
                _animador = GetComponent<Animator>();
                _animador.SetFloat("multiplicador-mordida", VelocidadeAnimacaoAtacar);
            }
            // A new list and cleared flags on each Init drop any enemies and any bite left over from
            // the previous activation.
            _inimigos = new List<AcaoInimigo>();
            esperarAtacar = false;
            atacando = false;
        }
        /// <summary>
        /// Example: a bite time of 0.5 at speed 1.5 keeps atacando true for about 0.33 seconds and
        /// blocks new bites for about 0.53; clearing the list at that point lets the next bite hit
        /// the same enemies again.
        /// </summary>
        public void Atacar(Action acao)
        {
            if (!esperarAtacar)
            {
                esperarAtacar = true;
                atacando = true;
                _animador.SetTrigger("morder");
                acao();
                StartCoroutine(EsperarTempo((_TempoMordida / _VelocidadeAnimacaoAtacar), () =>
                  {
                      atacando = false;
                  }));

                StartCoroutine(EsperarTempo((_TempoMordida / _VelocidadeAnimacaoAtacar) + .2f, () =>
                {
                    esperarAtacar = false;
                    _inimigos.Clear();
                }));
            }

        }

        private IEnumerator EsperarTempo(float time, Action acao)
        {
            yield return new WaitForSeconds(time);
            acao();
        }

        /// <summary>
        /// During a bite, each enemy-tagged collider is struck once; the list skips it on later
        /// frames of the same bite.
        /// </summary>
        private void OnTriggerStay2D(Collider2D collision)
        {
            if (atacando)
            {
                if (collision.CompareTag("Enemy"))
                {
                    if (!_inimigos.Contains(collision.GetComponent<AcaoInimigo>()))
                    {
                        _inimigos.Add(collision.GetComponent<AcaoInimigo>());
                        collision.GetComponent<AcaoInimigo>().golpeadoHabilidade(TipoMorteEnum.cortadoMeio, _Dano, _Recuo, 0, .5f, 0);

                    }
                }
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.CompareTag("Enemy"))
            {
                if (_inimigos.Contains(collision.GetComponent<AcaoInimigo>()))
                {
                    // Waits the full bite time, not divided by speed, before forgetting an enemy
                    // that left the trigger.
                    StartCoroutine(EsperarTempo(_TempoMordida, () =>
                    {
                        _inimigos.Remove(collision.GetComponent<AcaoInimigo>());
                    }));

                }
            }
        }


        /// <summary>
        /// Hides the object only after _TempoDesativar, which BiteSlime sets to the exit clip
        /// length, so that animation has time to play.
        /// </summary>
        public void DesativarBiter()
        {
            Invoke("Desativar", _TempoDesativar);
        }

        private void Desativar()
        {
            gameObject.SetActive(false);
        }


    }
}
