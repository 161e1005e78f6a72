using System;
using UnityEngine;

namespace Quametra.kawaiideathudesu.idol.abigail
{
    /// <summary>
    /// Habilidade da Abigail: invoca os pets Coelhinho (enche a vida), Gatinho (deixa o tempo lento)
    /// e Ursinho (escudo de defesa), que andam pelos PontosMovimentacao e usam suas habilidades
    /// sozinhos enquanto a Abigail continua lutando. O poder magico esvazia em
    /// _TempoAtivacaoHabilidadeEscolhido segundos reais e então os pets vão embora.
    /// </summary>
    public class CallTeddy : HabilidadeIdol
    {
        [Header("Pets da Abigail (objetos da cena, começam desativados)")]
        public Coelhinho Coelhinho;
        public Gatinho Gatinho;
        public Ursinho Ursinho;
        public Animacoes PetAnimacoes;
        [Tooltip("Pontos por onde os pets andam")]
        public Transform[] PontosMovimentacao;

        [Header("Configuração de Caracteristicas da Habilidade")]
        [Range(1, 30)]
        public float _TempoAtivacaoHabilidadeEscolhido = 15;
        [Tooltip("Tempo minimo e maximo, em segundos, até um pet usar sua habilidade")]
        public float TempoMinHabilidade = 1;
        public float TempoMaxHabilidade = 3;
        public float VelocidadeMovimentacao = 2;

        [Header("Icones na barra de vida")]
        public GameObject iconLifeCoelhinho;
        public GameObject iconShieldUrsinho;

        [Header("Audios da Habilidade")]
        public Audio _audio;

        [Serializable]
        public class Audio
        {
            [Serializable]
            public class AudioAction
            {
                public string AudioName;
                public Action Metodo;
            }
            public AudioAction _teddySurgindo;
            public AudioAction _teddyUsandoHabilidade;
        }

        //poder magico no lançamento, ponto de partida do decrescimo
        private float _maximoPoderMagico;
        private float _contadorTempoDecrescimoPoderMagico;

        public override void Initialize()
        {
            base.Initialize();
            // as ações de som são resolvidas uma vez para o tipo da idol
            _audio._teddySurgindo.Metodo = _idol.Audio.AudioEspecifico(_audio._teddySurgindo.AudioName, _idol.tipoIdol);
            _audio._teddyUsandoHabilidade.Metodo = _idol.Audio.AudioEspecifico(_audio._teddyUsandoHabilidade.AudioName, _idol.tipoIdol);
            iconLifeCoelhinho.SetActive(false);
            iconShieldUrsinho.SetActive(false);
        }

        void Update()
        {
            if (!habilidadeAtivada || partidaPausada || partidaAcabou)
            {
                return;
            }
            // tempo real, pois o Gatinho muda o timeScale; ex.: maximo 100 em 15 s, depois de 6 s fica 60
            _contadorTempoDecrescimoPoderMagico += Time.unscaledDeltaTime;
            _idol.poderMagico = Mathf.Lerp(_maximoPoderMagico, 0, _contadorTempoDecrescimoPoderMagico / _TempoAtivacaoHabilidadeEscolhido);

            if (_idol.poderMagico <= 0)
            {
                EncerrarHabilidade();
            }
        }

        #region implementar da classe pai
        public override void _lancarHabilidade()
        {
            CancelInvoke("DesativarPets");
            _idol.Audio.AtivarHabilidade();
            _idol.Animacoes.usarHabilidade("habilidade");

            _maximoPoderMagico = _idol.MaximoPoderMagico;
            _contadorTempoDecrescimoPoderMagico = 0;

            InvocarPet(Coelhinho);
            InvocarPet(Gatinho);
            InvocarPet(Ursinho);
            // contador do achievement "My Puppies", guardado no proximo save
            KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.MyPuppies += 1;

            trazerIdolTras();
            // habilidadeAtivada passa a true e a partida continua com os pets em campo
            finalizarHabilidade();
        }

        protected override void acabarPartida(bool status)
        {
            base.acabarPartida(status);
            if (status && habilidadeAtivada)
            {
                EncerrarHabilidade();
            }
        }
        #endregion

        #region metodos da classe
        private void InvocarPet(Movimentacao pet)
        {
            pet.gameObject.SetActive(true);

            // o pet usa o animador da skin escolhida, quando ela tem um para ele
            RuntimeAnimatorController animadorSkin = TrocarSkinHabilidade(pet.GetType().Name);
            if (animadorSkin != null)
            {
                _idol.Animacoes.DefinirAnimadorRuntime(animadorSkin, pet.GetComponent<Animator>());
            }

            pet.Init(TempoMinHabilidade, TempoMaxHabilidade, PetAnimacoes, PontosMovimentacao, VelocidadeMovimentacao, _audio);
        }

        private void EncerrarHabilidade()
        {
            habilidadeAtivada = false;
            _idol.retirarPoderMagico(_idol.MaximoPoderMagico);

            Coelhinho.RemoverInvocacao();
            Gatinho.RemoverInvocacao();
            Ursinho.RemoverInvocacao();

            iconLifeCoelhinho.SetActive(false);
            iconShieldUrsinho.SetActive(false);
            // os pets somem depois da animação de sumir
            Invoke("DesativarPets", PetAnimacoes.CoelhinhoSumindo.length);
        }

        private void DesativarPets()
        {
            Coelhinho.gameObject.SetActive(false);
            Gatinho.gameObject.SetActive(false);
            Ursinho.gameObject.SetActive(false);
        }
        #endregion
    }
}
