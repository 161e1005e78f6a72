/*
 * A pet that, once its summon animation ends, wanders between points and uses an ability that
 * refills the idol's vital force over time. ExecutarHabilidade sets a rate and a countdown, shows
 * the life icon and starts the bar's "cheio" animation. Update then adds rate × unscaled frame
 * time each frame until the countdown runs out, and after that it hides the icon and ends the
 * animation. RemoverInvocacao stops the refill early.
 */
using UnityEngine;
using Quametra.kawaiideathudesu;

namespace Quametra.kawaiideathudesu.idol.abigail
{
    public class Coelhinho : Movimentacao
    {
        public float TempoEnchendoVida;
        public float QuantidadeVidaEncher;
    
        private bool usandoHabilidade;
        private float proporcionalVidaPeloTempo;
        private float _contadorTime;

        public override void Init(float tempoMinHabilidade, float tempoMaxHablidade, Animacoes petAnimacoes, Transform[] pontosMovimentacao, float velocidadeMovimentacao, CallTeddy.Audio audio)
        {
            base.Init(tempoMinHabilidade,tempoMaxHablidade, petAnimacoes, pontosMovimentacao, velocidadeMovimentacao, audio);
            // Movement starts only after the summon clip has played; Invoke counts this delay in
            // scaled time.
            base.Invoke("IniciarMovimentacaoInvoke", PetAnimacoes.CoelhinhoInvocacao.length);
        }
        
        private void Update()
        {
            if (!usandoHabilidade || partidaPausada) return;

            if (_contadorTime > 0)
            {
               
                // Unscaled time keeps the refill duration the same when Time.timeScale is lowered.
                _contadorTime -= Time.unscaledDeltaTime;
                ControladorIdol.Instance.acrescentarForcaVital(proporcionalVidaPeloTempo * Time.unscaledDeltaTime);
            }
            else
            {
                usandoHabilidade = false;
                ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("cheio", false);
                ControladorIdol.Instance.getIdol().GetComponent<CallTeddy>().iconLifeCoelhinho.SetActive(false);
                _animador.SetTrigger("finalizar-encher-vida");
            }
        }
        
        protected override float ExecutarHabilidade()
        {
            _animador.SetTrigger("habilidade");
            usandoHabilidade = true;

            // Filling 30 over 5 seconds gives a rate of 6 per second, so about 30 is added by the
            // time the countdown reaches zero.
            proporcionalVidaPeloTempo = QuantidadeVidaEncher / TempoEnchendoVida;
            
            _contadorTime = TempoEnchendoVida;

            ControladorIdol.Instance.getIdol().GetComponent<CallTeddy>().iconLifeCoelhinho.SetActive(true);
            ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("cheio", true);
            
            // UsarHabilidade waits for this clip length before the pet starts moving again.
            return PetAnimacoes.CoelhinhoHabilidade.length;
        }

        public override void RemoverInvocacao()
        {
            usandoHabilidade = false;
            ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("cheio", false);
            base.RemoverInvocacao();
        }
    }
}
