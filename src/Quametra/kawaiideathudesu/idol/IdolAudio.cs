using Quametra.Audio;
using System;
using UnityEngine;

namespace Quametra.kawaiideathudesu.idol
{
    /// <summary>
    /// Holds the idol's sound actions, resolved once in the constructor from AudioController for
    /// the idol's type.
    /// </summary>
    [Serializable]
    public class IdolAudio
    {
        /// <summary>
        /// Each Action is called with Invoke and no null check, so AudioController must return a
        /// non-null action for every type.
        /// </summary>
        public Action attack1;
        public Action attack2;
        public Action attack3;
        public Action damage;
        public Action attackOnVoid;
        public Action attackOnEnemy;
        public Action vitoria;
        public Action derrota;
        public Action ativarSkill;

        #region construtor
        public IdolAudio(Idol idol)
        {
            attack1 = AudioController.Instance.Attack(1, idol.tipoIdol);
            attack2 = AudioController.Instance.Attack(2, idol.tipoIdol);
            attack3 = AudioController.Instance.Attack(3, idol.tipoIdol);
            damage = AudioController.Instance.Damage(idol.tipoIdol);
            attackOnVoid = AudioController.Instance.AttackOnVoid(idol.tipoIdol);
            attackOnEnemy = AudioController.Instance.AttackOnEnemy(idol.tipoIdol);
            vitoria = AudioController.Instance.Vitoria(idol.tipoIdol);
            derrota = AudioController.Instance.Derrota(idol.tipoIdol);
            ativarSkill = AudioController.Instance.AtivarHabilidade(idol.tipoIdol);
        }
        #endregion


        #region metodos da classe
        //ativa os efeitos sonoros referentes a seus combos
        //usado na Transiçao de Animaçao da Escolha de Combo da animacao
        public void Atacar(int combo)
        {
            // Any combo other than 1 or 2, including 0 or values above 3, plays the third attack
            // sound.
            if (combo == 1)
            {
                attack1.Invoke();
            }
            else if (combo == 2)
            {
                attack2.Invoke();
            }
            else
            {
                attack3.Invoke();
            }
        }
        //ativa os efeitos sonoros referetes a danificar a idol
        //usado na Transiçao da animacao ao receber dano
        public void LevarDano()
        {
            damage.Invoke();
        }
        //ativa o efeito sonoro referente a atacar no vazio
        //usado na transiçao do cliclo ataque mesmo sem encostar em um objeto
        public void ArmaIdolAtaqueVazio()
        {
            attackOnVoid.Invoke();
        }
        //ativa os efeitos sonoros referetes a atacar
        //usado na transiçao do cliclo ataque quando encostar em um objeto
        public void AtacarSobreInimigo()
        {
            attackOnEnemy.Invoke();
        }
        //ativa os efeitos sonoros referetes a vitoria
        //usado na transiçao da animacao Vitoria
        public void VitoriaPartida()
        {
            vitoria.Invoke();
        }
        //ativa os efeitos sonoros referetes a derrota
        //usado na transiçao da animacao Derrota
        public void DerrotaPartida()
        {
            derrota.Invoke();
        }
        //ativa os efeitos para ativar skills
        //usado na transiçao da animacao Skill | SoulSkill
        public void AtivarHabilidade()
        {
            ativarSkill.Invoke();
        }
        /// <summary>
        /// Resolves the action each time it is called; callers should keep the result instead of
        /// calling this every frame.
        /// </summary>
        public Action AudioEspecifico(string nome, TipoIdol tipo)
        {
            return AudioController.Instance.AudioEspecificoIdol(nome, tipo);
        }
        //define uma variavel grobal de um som especifico referente a idol de acordo com seu nome e tipo de idol
        //var nome corresponde ao parametro passado na funcionalidade dos combos se o nome Attack2 for passado como 
        //parametro o programa procurara no AudioManager#AudioData#Nomedaidol o nome attack2 e definira o som de attack2 
        //para aquele minigame
        public Action AudioEspecifico(string nome, TipoIdol tipo, bool loop)
        {
            return AudioController.Instance.AudioEspecificoIdol(nome, tipo, loop);
        }
        /// <summary>
        /// Returns an action that stops the named sound; it does nothing until invoked.
        /// </summary>
        public Action PararAudioEspecifico(string nome, TipoIdol tipo)
        {
            return AudioController.Instance.ParaExecucaoAudioIdolEspecifico(nome, tipo);
        }
        #endregion
    }

}
