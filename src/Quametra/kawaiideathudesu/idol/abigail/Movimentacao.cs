/*
 * Base class for the summoned pets. Init stores the settings, rebinds the Animator and plays the
 * appearing sound. Each subclass then calls IniciarMovimentacaoInvoke after its summon clip, which
 * starts a Mover chain toward random points and a UsarHabilidade wait. UsarHabilidade stops the
 * movement, plays the ability sound, waits for the length that the ExecutarHabilidade override
 * returns and then restarts the movement. RemoverInvocacao resets the Animator, triggers "sumir"
 * and stops every coroutine. Animacoes holds the clips whose lengths set these waits.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Quametra.kawaiideathudesu;

namespace Quametra.kawaiideathudesu.idol.abigail
{
    [System.Serializable]
    public class Animacoes
    {
        public AnimationClip CoelhinhoInvocacao;
        public AnimationClip CoelhinhoHabilidade;
        public AnimationClip CoelhinhoSumindo;
        
        [Space(15)]
        public AnimationClip GatinhoInvocacao;
        public AnimationClip GatinhoHabilidade;
        
        [Space(15)]
        public AnimationClip UrinhoInvocacao;
        public AnimationClip UrinhoHabilidade;
    }
    
    public class Movimentacao : QuametraBehaviour
    {
        protected float TempoMinHabilidade;
        protected float TempoMaxHablidade;
        protected Animacoes PetAnimacoes;
        protected Transform[] PontosMovimentacao;
        protected float VelocidadeMovimentacao;
        protected Animator _animador;
        protected CallTeddy.Audio _audio;
        
        
        private Transform _pontoEscolhido;
        /// <summary>
        /// Holds the Mover step that is currently pending, so that StopCoroutine can stop exactly
        /// that step.
        /// </summary>
        private IEnumerator moveCoroutine;

        public virtual void Init(float tempoMinHabilidade, float tempoMaxHablidade, Animacoes petAnimacoes, Transform[] pontosMovimentacao, float velocidadeMovimentacao, CallTeddy.Audio audio)
        {
            TempoMinHabilidade = tempoMinHabilidade;
            TempoMaxHablidade = tempoMaxHablidade;
            PetAnimacoes = petAnimacoes;
            PontosMovimentacao = pontosMovimentacao;
            VelocidadeMovimentacao = velocidadeMovimentacao;
            _audio = audio;

            // The Animator is fetched only once, so later Init calls reuse it.
            if (_animador == null)
            {
                _animador = GetComponent<Animator>();
            }
        
            _animador.Rebind();
            _audio._teddySurgindo.Metodo.Invoke();
        }
    
        protected void IniciarMovimentacaoInvoke()
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length−1
            // can be chosen; the points array must not be empty.
            _pontoEscolhido = PontosMovimentacao[Random.Range(0, PontosMovimentacao.Length)];
            moveCoroutine = Mover();
            StartCoroutine(moveCoroutine);
            StartCoroutine(UsarHabilidade(Random.Range(TempoMinHabilidade, TempoMaxHablidade)));
        }

        protected IEnumerator UsarHabilidade(float time)
        {
            // Realtime waits keep the timing of the ability the same when Time.timeScale changes.
            yield return new WaitForSecondsRealtime(time);
            // Stops the pending Mover step; each step stores the next one, so the movement stops.
            StopCoroutine(moveCoroutine);
            _audio._teddyUsandoHabilidade.Metodo.Invoke();
            // The base ExecutarHabilidade returns 0, so without an override the movement starts
            // again right away.
            yield return new WaitForSecondsRealtime(ExecutarHabilidade());
            _pontoEscolhido = PontosMovimentacao[Random.Range(0, PontosMovimentacao.Length)];
            moveCoroutine = Mover();
            StartCoroutine(moveCoroutine);
        }

        protected virtual float ExecutarHabilidade()
        {
            return 0;
        }
    
        public virtual void RemoverInvocacao()
        {
            _animador.Rebind();
            _animador.SetTrigger("sumir");
            // This stops both the Mover chain and any ability wait that is still pending.
            StopAllCoroutines();
        }

        /// <summary>
        /// Each call makes one step at the end of a frame and then starts the next one. At a speed
        /// of 2 and a frame of 0.016 seconds, a step moves 0.032 units. Within 0.05 units of the
        /// target a new random point is chosen, and it may be the same point.
        /// </summary>
        private IEnumerator Mover()
        {
            yield return new WaitForEndOfFrame();
            transform.position = Vector2.MoveTowards(transform.position, _pontoEscolhido.position, VelocidadeMovimentacao * Time.unscaledDeltaTime);
        
            if (Vector2.Distance(transform.position, _pontoEscolhido.position) > 0.05f)
            {
                moveCoroutine = Mover();
                StartCoroutine(moveCoroutine);
            }
            else
            {
                _pontoEscolhido = PontosMovimentacao[Random.Range(0, PontosMovimentacao.Length)];
                moveCoroutine = Mover();
                StartCoroutine(moveCoroutine);
            }
        }
    }
}
