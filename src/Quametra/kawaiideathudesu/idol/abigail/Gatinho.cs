/*
 * A pet whose ability slows the game: it sets Time.timeScale to TempoScaledTime and measures the
 * time that passes in unscaled seconds. After TempoRelogioAtivado seconds, it restores a time
 * scale of 1, ends the animation and queues its next use after a random wait. Each use also adds
 * one to the slowDownWeebs achievement counter in the save file.
 */
using UnityEngine;
using Quametra.kawaiideathudesu;

namespace Quametra.kawaiideathudesu.idol.abigail
{
    public class Gatinho : Movimentacao
    {
        public float TempoRelogioAtivado;
        public float TempoScaledTime;
        private bool usandoHabilidade;
        private float contadorTime;

        public override void Init(float tempoMinHabilidade, float tempoMaxHablidade, Animacoes petAnimacoes, Transform[] pontosMovimentacao, float velocidadeMovimentacao, CallTeddy.Audio audio)
        {
            base.Init(tempoMinHabilidade,tempoMaxHablidade, petAnimacoes, pontosMovimentacao, velocidadeMovimentacao, audio);
            base.Invoke("IniciarMovimentacaoInvoke", PetAnimacoes.GatinhoInvocacao.length);
        }
        
        private void Update()
        {
            if (!usandoHabilidade || partidaPausada) return;

            // This must be unscaled, because the ability itself lowers timeScale; at 0.5, a scaled
            // counter would make the effect last twice as long.
            contadorTime += Time.unscaledDeltaTime;

            if (contadorTime >= TempoRelogioAtivado)
            {
                Time.timeScale = 1;
                usandoHabilidade = false;
                _animador.SetTrigger("finalizar-relogio");
                // The base class schedules the ability only once, from IniciarMovimentacaoInvoke;
                // this call queues the next use after a new random wait.
                StartCoroutine(UsarHabilidade(Random.Range(TempoMinHabilidade, TempoMaxHablidade)));

            }
        }

        protected override float ExecutarHabilidade()
        {
            _animador.SetTrigger("habilidade");
            Time.timeScale = TempoScaledTime;
            usandoHabilidade = true;
            contadorTime = 0;

            KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.slowDownWeebs += 1;   
            return PetAnimacoes.GatinhoHabilidade.length;
        }

        public override void RemoverInvocacao()
        {
            // Removing the pet mid-effect puts time back to normal speed.
            Time.timeScale = 1;
            usandoHabilidade = false;
            base.RemoverInvocacao();
        }
    }
}
