/*
 * A pet whose ability adds QuantidadeDefesa to the idol's defence for TempoEscudoAtivado seconds
 * of unscaled time, showing the shield icon and the bar's "defesa" animation. When Update's
 * countdown reaches zero, it subtracts the same amount and hides the icon. RemoverInvocacao
 * subtracts it only while the shield is still up, so each increase is matched by exactly one
 * decrease.
 */
using UnityEngine;
using Quametra.kawaiideathudesu;

namespace Quametra.kawaiideathudesu.idol.abigail
{
    public class Ursinho : Movimentacao
    {
        public float TempoEscudoAtivado;
        public float QuantidadeDefesa;
    
        private bool usandoHabilidade;
        private float _contadorTime;

        public override void Init(float tempoMinHabilidade, float tempoMaxHablidade, Animacoes petAnimacoes, Transform[] pontosMovimentacao, float velocidadeMovimentacao, CallTeddy.Audio audio)
        {
            base.Init(tempoMinHabilidade,tempoMaxHablidade, petAnimacoes, pontosMovimentacao, velocidadeMovimentacao, audio);
            // The summon delay is the length of the UrinhoInvocacao clip; movement starts after
            // it.
            base.Invoke("IniciarMovimentacaoInvoke", PetAnimacoes.UrinhoInvocacao.length);
        }
        
        private void Update()
        {
            if (!usandoHabilidade || partidaPausada) return;

            if (_contadorTime > 0)
            {
                // Because the countdown uses unscaled time, a 3-second shield lasts about 3 real
                // seconds whatever Time.timeScale is.
                _contadorTime -= Time.unscaledDeltaTime;
            }
            else
            {
                usandoHabilidade = false;
                _animador.SetTrigger("finalizar-escudo");

                ControladorIdol.Instance.getIdol().GetComponent<CallTeddy>().iconShieldUrsinho.SetActive(false);
                // Passing the negative amount undoes the increase made in ExecutarHabilidade.
                ControladorIdol.Instance.getIdol().ManipularDefesa(-QuantidadeDefesa);
                ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("defesa", false);
            }
        }
    
        protected override float ExecutarHabilidade()
        {
            _animador.SetTrigger("habilidade");
            usandoHabilidade = true;
            _contadorTime = TempoEscudoAtivado;

            ControladorIdol.Instance.getIdol().GetComponent<CallTeddy>().iconShieldUrsinho.SetActive(true);
            ControladorIdol.Instance.getIdol().ManipularDefesa(QuantidadeDefesa);
            ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("defesa", true);
            
            return PetAnimacoes.UrinhoHabilidade.length;
        }

        public override void RemoverInvocacao()
        {
            // The shield's defence comes off only while the shield is up.
            if (usandoHabilidade)
                ControladorIdol.Instance.getIdol().ManipularDefesa(-QuantidadeDefesa);
            usandoHabilidade = false;
            ControladorIdol.Instance.Ui.AnimacaoBarraForcaVital("defesa", false);
            base.RemoverInvocacao();
        }
    }
}
