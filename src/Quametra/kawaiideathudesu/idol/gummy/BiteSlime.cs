/*
 * Runs a shield skill with two biting attachments. Initialize adds a Biter to the first two
 * configured objects and binds their bite sounds. Launching sets up both biters, spends the idol's
 * magic power and plays the activation animation; after that clip's length, finalizarHabilidade
 * shows a full shield slider. While active, attack inputs trigger bites and Damage drains the
 * slider. Reaching zero runs EncerrarHabilidade, which hides the biters and slider and broadcasts
 * a pause that EncerrarHabilidadeInvoke lifts one clip length later.
 */
using System;
using UnityEngine;
using Quametra.kawaiideathudesu.save;
using UnityEngine.UI;

namespace Quametra.kawaiideathudesu.idol.gummy
{
    public class BiteSlime : HabilidadeIdol
    {

        [Header("Configuração da Habilidade")]
        [SerializeField]
        GameObject[] BittersHabilidade;

        [SerializeField]
        private Slider VidaEscudoSlider;
        [SerializeField]
        int _DanoEscolhido = 6;
        [SerializeField]
        float _VidaEscolhida = 100;
        [SerializeField]
        float _RecuoEscolhido = .25f;
        [Range(.1f, 4f)]
        [SerializeField]
        private float VelocidadeAnimacaoMordida = 1.5f;

        [SerializeField]
        private AnimationClip AnimacaoMordida;
        [SerializeField]
        private AnimationClip AnimacaoExitBiter;
        [Header("SFX da Skill")]
        [SerializeField]
        Audio _audios;
        private Biter _leftBiter;
        private Biter _rightBiter;

        public override void Initialize()
        {
            base.Initialize();
            // Index 0 becomes _leftBiter and index 1 _rightBiter, so at least two objects must be
            // assigned.
            _leftBiter = BittersHabilidade[0].AddComponent<Biter>();
            _rightBiter = BittersHabilidade[1].AddComponent<Biter>();

            foreach (var item in _audios._BiterAttack)
            {
                item.Metodo = Quametra.Audio.AudioController.Instance.AudioEspecificoIdol(item.AudioName, _idol.tipoIdol);
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!HabilidadeAtivada || partidaPausada || partidaAcabou)
            {
                return;
            }

            // Damage lowers the slider, and this check ends the skill on the next frame once it
            // reaches zero.
            if (VidaEscudoSlider.value <= 0)
            {
                EncerrarHabilidade();
                return;
            }
            if (Entrada.GetInstance().InputAtaqueDireita(false))
            {
                Atacar(true);
            }
            else if (Entrada.GetInstance().InputAtaqueEsquerda(false))
            {
                Atacar(false);
            }
        }


        /// <summary>
        /// With this object's y rotation at exactly 0, a right attack uses _leftBiter and a left
        /// attack uses _rightBiter; any other rotation, such as 180, swaps the pairing. Each lambda
        /// plays a random bite sound and runs only if the biter actually starts a bite.
        /// </summary>
        private void Atacar(bool lado)
        {
            if (transform.eulerAngles.y == 0)
            {
                if (lado)
                {
                    _leftBiter.Atacar(() =>
                        {
                            _audios._BiterAttack[UnityEngine.Random.Range(0, _audios._BiterAttack.Length)].Metodo.Invoke();
                        });
                }
                else
                {
                    _rightBiter.Atacar(() =>
                    {
                        _audios._BiterAttack[UnityEngine.Random.Range(0, _audios._BiterAttack.Length)].Metodo.Invoke();
                    });
                }
            }
            else
            {
                if (lado)
                {
                    _rightBiter.Atacar(() =>
                    {
                        _audios._BiterAttack[UnityEngine.Random.Range(0, _audios._BiterAttack.Length)].Metodo.Invoke();
                    });
                }
                else
                {
                    _leftBiter.Atacar(() =>
                    {
                        _audios._BiterAttack[UnityEngine.Random.Range(0, _audios._BiterAttack.Length)].Metodo.Invoke();
                    });
                }
            }
        }
        #region implementar da classe pai
        public override void _lancarHabilidade()
        {
            ManipularAtaque = true;
            ManipularMovimento = true;
            ManipularDamage = true;
            // Passes the bite clip length as bite time and the exit clip length as deactivation
            // delay, followed by recoil and animation speed.
            _leftBiter.Init(_DanoEscolhido, AnimacaoMordida.length, AnimacaoExitBiter.length, _RecuoEscolhido, VelocidadeAnimacaoMordida);
            _rightBiter.Init(_DanoEscolhido, AnimacaoMordida.length, AnimacaoExitBiter.length, _RecuoEscolhido, VelocidadeAnimacaoMordida);
            // Passes the full maximum magic power to retirarPoderMagico.
            _idol.retirarPoderMagico(_idol.MaximoPoderMagico);

            _idol.Animacoes.usarHabilidade("ativar-habilidade");

            // The shield appears only after the activation clip has had time to play.
            Invoke("finalizarHabilidade", _idol.Animacoes.SkillIdol.length);
        }
        public override void finalizarHabilidade()
        {
            base.finalizarHabilidade();
            habilidadeAtivada = true;
            trazerIdolTras();
            VidaEscudoSlider.transform.parent.gameObject.SetActive(true);
            // Example: with _VidaEscolhida at 100 the bar starts full, and ten Damage calls of 10
            // bring it to 0 and end the skill.
            VidaEscudoSlider.maxValue = _VidaEscolhida;
            VidaEscudoSlider.minValue = 0;
            VidaEscudoSlider.value = _VidaEscolhida;
            _idol.Animacoes.usarHabilidade(true, "poca-habilidade");
        }
        #endregion
        #region metodos da classe
        public void EncerrarHabilidade()
        {
            // Ends once: Update stops calling this while the exit animation plays.
            habilidadeAtivada = false;
            _leftBiter.DesativarBiter();
            _rightBiter.DesativarBiter();
            VidaEscudoSlider.transform.parent.gameObject.SetActive(false);
            Messenger.Broadcast("waitSkillIdol", true);
            Messenger.Broadcast("paralizarAcao", true);
            _idol.Animacoes.usarHabilidade(false, "poca-habilidade");
            _idol.Animacoes.usarHabilidade("desativar-habilidade");
            // The pause broadcast above stays on until EncerrarHabilidadeInvoke runs one
            // activation-clip length later, which gives the exit animation time to finish.
            Invoke("EncerrarHabilidadeInvoke", _idol.Animacoes.SkillIdol.length);
        }
        private void EncerrarHabilidadeInvoke()
        {

            Messenger.Broadcast("waitSkillIdol", false);
            Messenger.Broadcast("paralizarAcao", false);
            habilidadeAtivada = false;
            ManipularAtaque = false;
            ManipularMovimento = false;
            ManipularDamage = false;

        }

        /// <summary>
        /// Slider clamps to its minimum of 0, so the bar never goes below empty.
        /// </summary>
        public override void Damage(float Valor)
        {
            VidaEscudoSlider.value -= Valor;
        }

        /// <summary>
        /// When the match ends with status true, the skill is torn down at once, with no exit
        /// animation and no pause broadcast.
        /// </summary>
        protected override void acabarPartida(bool status)
        {
            base.acabarPartida(status);
            if (status)
            {
                _leftBiter.DesativarBiter();
                _rightBiter.DesativarBiter();
                VidaEscudoSlider.transform.parent.gameObject.SetActive(false);
                _idol.Animacoes.usarHabilidade(false, "poca-habilidade");
                habilidadeAtivada = false;
                ManipularAtaque = false;
                ManipularMovimento = false;
                ManipularDamage = false;
            }
        }
        #endregion
    }
}
