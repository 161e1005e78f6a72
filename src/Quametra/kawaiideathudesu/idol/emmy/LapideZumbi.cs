/*
 * Runs a timed tombstone skill. Initialize attaches a Lapide to each left and right point in
 * matching pairs, binds the skill's sounds and sets the build speed on the animator. Once
 * launched, Update drains the idol's magic power linearly to zero over the chosen duration and
 * ends the skill when it runs out. Until then, each right or left attack input plays the vomit
 * trigger, focuses that side's tombstones and unfocuses the other side's active ones. A lock stops
 * one activation from overlapping the next.
 */
using UnityEngine;
using Quametra.Audio;
using System.Collections.Generic;
using System.Collections;
namespace Quametra.kawaiideathudesu.idol.emmy
{
    public class LapideZumbi : HabilidadeIdol
    {

        [Header("Configuração dos pontos das Lapides")]
        public Transform[] LapidesLeft;
        public Transform[] LapidesRight;
        public Transform ParentLapide;

        [Header("Configuração de Caracteristicas da Habilidade")]
        public int _DanoEscolhido;
        [Range(1, 30)]
        public float _TempoAtivacaoHabilidadeEscolhido;
        [Tooltip("Redução da Velocidde do Fã é medida em porcentagem. EX: .7f reduz 70% da velocidade do fa")]
        [Range(0, 1)]
        public float ReducaoVelocidadeFaLapide = .7f;
        [Tooltip("Quao rapido a Personagem vai conseguir Construir as lapides")]
        [Range(0f, 4f)]
        public float VelocidadeAtivacaoLapides = 2f;
        public AnimationClip DesativandoLapide;
        public AnimationClip AtivandoLapide;

        [Header("Audios Da Habilidade")]
        public Audio _audio;

        //lapides escolhidas que vao aparecer na tela
        private List<Lapide> _lapidesEscolhidasLeft;
        private List<Lapide> _lapidesEscolhidasRight;


        private bool _usandoLapide;

        //variaveis para decrescentar o poder magico a cada segundo
        private float _maximoPoderMagico;
        private float _contradorTempoDescrecimoPoderMagico;
        private bool _iniciarContagemDecrescimo;

        public override void Initialize()
        {
            base.Initialize();

            LapidesEscolhidasLeft = new List<Lapide>();
            LapidesEscolhidasRight = new List<Lapide>();

            // Both arrays are indexed up to LapidesLeft's length, so LapidesRight needs at least
            // as many points; building the two lists in pairs keeps them the same size, which
            // AtivarTumulos relies on when it reads the opposite side by the same index.
            for (int i = 0; i < LapidesLeft.Length; i++)
            {
                Lapide lapideLeft = LapidesLeft[i].gameObject.AddComponent<Lapide>();
                Lapide lapideRight = LapidesRight[i].gameObject.AddComponent<Lapide>();

                LapidesEscolhidasLeft.Add(lapideLeft);
                LapidesEscolhidasRight.Add(lapideRight);
            }

            // Each entry keeps its inspector AudioName and gets its playable action looked up for
            // this idol's type, so AtivarTumulos can invoke a random one.
            foreach (var item in Audio._ativarLapide)
            {
                item.Metodo = AudioController.Instance.AudioEspecificoIdol(item.AudioName, _idol.tipoIdol);
            }
            foreach (var item in Audio._agarrandoFa)
            {
                item.Metodo = AudioController.Instance.AudioEspecificoIdol(item.AudioName, _idol.tipoIdol);
            }
            // Sent to the animator as a float; AtivarTumulos divides the build clip length by the
            // same value, so the input lock matches the played speed.
            _idol.Animacoes.usarHabilidade(VelocidadeAtivacaoLapides, "multiplicador-vomito");
        }

        // Update is called once per frame
        void Update()
        {

            // Nothing runs until finalizarHabilidade marks the skill active, nor while the match
            // is paused or over, so the drain timer also stops during pauses.
            if (!habilidadeAtivada || partidaPausada || partidaAcabou)
            {
                return;
            }
          if(_iniciarContagemDecrescimo)
            {
                _contradorTempoDescrecimoPoderMagico += Time.deltaTime;
                // Lerp clamps its fraction to 0..1: with a maximum of 100 and 10 seconds chosen,
                // power is 60 after 4 seconds and 0 from 10 seconds on, which ends the skill
                // below.
                _idol.poderMagico = Mathf.Lerp(_maximoPoderMagico, 0 ,(_contradorTempoDescrecimoPoderMagico/_TempoAtivacaoHabilidadeEscolhido));
            }
            //caso o tempo de habilidade encerre sai da function 
            if (_idol.poderMagico <= 0)
            {
                EncerrarHabilidade();
                return;
            }

            if (_usandoLapide)
            {
                return;
            }

            // Right is checked first, so it wins when both sides are pressed in the same frame.
            if (Entrada.GetInstance().InputAtaqueDireita(true))
            {
                _idol.Animacoes.usarHabilidade("vomitar");
                AtivarTumulos(true);
            }
            else if (Entrada.GetInstance().InputAtaqueEsquerda(true))
            {
                _idol.Animacoes.usarHabilidade("vomitar");
                AtivarTumulos(false);
            }
        }

        //direçãoIdol true = direita
        //direçãoIdol false = esquerda
        private void AtivarTumulos(bool direcaoIdol)
        {

            if (direcaoIdol)
            {
                for (int i = 0; i < LapidesEscolhidasRight.Count; i++)
                {
                    LapidesEscolhidasRight[i].TumuloFocadoPelaEmmy();
                    if (LapidesEscolhidasLeft[i].gameObject.activeSelf)
                    {
                        LapidesEscolhidasLeft[i].TumuloNaoFocadoPelaEmmy();
                    }
                }
            }
            else
            {
                for (int i = 0; i < LapidesEscolhidasLeft.Count; i++)
                {
                    LapidesEscolhidasLeft[i].TumuloFocadoPelaEmmy();

                    if (LapidesEscolhidasRight[i].gameObject.activeSelf)
                    {
                        LapidesEscolhidasRight[i].TumuloNaoFocadoPelaEmmy();
                    }
                }
            }
            _idol.Audio.AtivarHabilidade();
            // Random.Range with int bounds excludes the upper one, so any entry can be picked; the
            // array needs at least one entry.
            Audio._ativarLapide[Random.Range(0, Audio._ativarLapide.Length)].Metodo.Invoke();
            _usandoLapide = true;
            // Example: a 1 second build clip at speed 2 locks input for 0.5 seconds.
            StartCoroutine(PermitirNovasLapides(AtivandoLapide.length/VelocidadeAtivacaoLapides));
        }

        private IEnumerator PermitirNovasLapides(float time)
        {
            yield return new WaitForSeconds(time);
            _usandoLapide = false;
        }

        #region implementar da classe pai
        /// <summary>
        /// Called by ativarHabilidade after the skill image time. The drain counter and maximum are
        /// set before finalizarHabilidade marks the skill active, so the first drained frame starts
        /// from full power.
        /// </summary>
        public override void _lancarHabilidade()
        {
            manipularAtaque = true;
            manipularMovimento = true;
            _iniciarContagemDecrescimo = true;

            _contradorTempoDescrecimoPoderMagico = 0;
            _maximoPoderMagico = _idol.MaximoPoderMagico;
            trazerIdolTras();

            finalizarHabilidade();
            ParentLapide.position = new Vector2(transform.position.x, ParentLapide.position.y);
            // Tombstones are set up only when the first one on each side is inactive; each gets
            // the damage, the fan slow-down, the deactivation clip length and this skill as owner.
            if (!LapidesEscolhidasLeft[0].gameObject.activeSelf && !LapidesEscolhidasRight[0].gameObject.activeSelf) //se a skill não estive ativada
            {
                for (int i = 0; i < LapidesEscolhidasRight.Count; i++)
                {
                    LapidesEscolhidasRight[i].Init(_DanoEscolhido, ReducaoVelocidadeFaLapide, DesativandoLapide.length, this, false);
                    LapidesEscolhidasLeft[i].Init(_DanoEscolhido, ReducaoVelocidadeFaLapide, DesativandoLapide.length, this, false);

                }
            }



        }
        #endregion

        #region metodos da classe
        /// <summary>
        /// Clearing habilidadeAtivada makes Update return early, so this runs once per activation;
        /// every tombstone on both sides is told to deactivate.
        /// </summary>
        private void EncerrarHabilidade()
        {
            manipularAtaque = false;
            manipularMovimento = false;
            _iniciarContagemDecrescimo = false;

            habilidadeAtivada = false;
            foreach (var lapide in LapidesEscolhidasRight)
            {
                lapide.DesativarTumulo();
            }
            foreach (var lapide in LapidesEscolhidasLeft)
            {
                lapide.DesativarTumulo();
            }
        }
        #endregion

        #region getters and setters
        public List<Lapide> LapidesEscolhidasLeft { get => _lapidesEscolhidasLeft; set => _lapidesEscolhidasLeft = value; }
        public List<Lapide> LapidesEscolhidasRight { get => _lapidesEscolhidasRight; set => _lapidesEscolhidasRight = value; }
        public Audio Audio { get => _audio; set => _audio = value; }
        #endregion
    }
}
