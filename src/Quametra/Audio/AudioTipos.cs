using System;
using System.Collections.Generic;
using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

namespace Quametra.Audio
{
    /// <summary>
    /// Um som configurado no Inspector: o clip, o grupo do mixer, o snapshot ativado ao tocar e o
    /// pool de AudioSources que o AudioController reaproveita.
    /// </summary>
    [Serializable]
    public class AudioSnapShort
    {
        [Tooltip("Nome usado para achar os audios especificos das idols")]
        public string nome;
        public AudioClip clip;
        public AudioMixerGroup group;
        public AudioMixerSnapshot snapShot;
        [Tooltip("Quantidade maxima deste som tocando ao mesmo tempo (0 = sem limite)")]
        public int maximoAudios;

        // Preenchido em tempo de execucao pelo AudioController (recuperarAudioSource)
        [ReadOnly]
        public List<AudioSource> fontesPool = new List<AudioSource>();
    }

    /// <summary>
    /// Efeitos sonoros gerais: interface, partida e fas. Os arrays guardam variacoes do mesmo
    /// efeito, uma e sorteada a cada vez.
    /// </summary>
    [Serializable]
    public class SFX
    {
        [Header("Partida")]
        public AudioSnapShort _vitoria_partida = new AudioSnapShort();
        public AudioSnapShort _derrota_partida = new AudioSnapShort();
        public AudioSnapShort _plateia = new AudioSnapShort();

        [Header("Interface")]
        public AudioSnapShort _clique = new AudioSnapShort();
        public AudioSnapShort _clique2 = new AudioSnapShort();
        public AudioSnapShort _comprarIdol = new AudioSnapShort();
        public AudioSnapShort _comprarFase = new AudioSnapShort();
        public AudioSnapShort _AtivarHabilidadeSplash = new AudioSnapShort();
        public AudioSnapShort _upgradeIdol = new AudioSnapShort();
        [Tooltip("Um som por caveira, na ordem das caveiras (0 a 2)")]
        public AudioSnapShort[] _SkullStar = new AudioSnapShort[0];

        [Header("Fas")]
        public AudioSnapShort[] _fantasma = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_menina_spaw = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_magro_spaw = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_gordo_spaw = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_menina_levando_dano = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_magro_levando_dano = new AudioSnapShort[0];
        public AudioSnapShort[] _fan_gordo_levando_dano = new AudioSnapShort[0];
        public AudioSnapShort[] _evaporando = new AudioSnapShort[0];
    }

    /// <summary>
    /// Sons de uma idol (escolhida por _tipo). _especificos sao os sons das habilidades, achados
    /// pelo nome.
    /// </summary>
    [Serializable]
    public class SFXIdol
    {
        public TipoIdol _tipo;
        public AudioSnapShort[] _attack1 = new AudioSnapShort[0];
        public AudioSnapShort[] _attack2 = new AudioSnapShort[0];
        public AudioSnapShort[] _attack3 = new AudioSnapShort[0];
        public AudioSnapShort[] _damage = new AudioSnapShort[0];
        public AudioSnapShort[] _attackOnEnemy = new AudioSnapShort[0];
        public AudioSnapShort[] _attackOnVoid = new AudioSnapShort[0];
        public AudioSnapShort[] _vitoria = new AudioSnapShort[0];
        public AudioSnapShort[] _derrota = new AudioSnapShort[0];
        public AudioSnapShort[] _ativarHabilidade = new AudioSnapShort[0];
        public AudioSnapShort[] _especificos = new AudioSnapShort[0];
    }

    /// <summary>
    /// As musicas do jogo, uma por scene.
    /// </summary>
    [Serializable]
    public class Music
    {
        public enum TipoMusica
        {
            NULL,
            INICIO,
            PERSONAGEM,
            FASE1,
            FASE2,
            FASE3,
            FASE4,
            FASE5,
            FASE6,
            FASE7,
            FASE8,
            FASE9
        }

        public AudioSnapShort _inicio_game = new AudioSnapShort();
        public AudioSnapShort _personagem = new AudioSnapShort();
        public AudioSnapShort _fase1 = new AudioSnapShort();
        public AudioSnapShort _fase2 = new AudioSnapShort();
        public AudioSnapShort _fase3 = new AudioSnapShort();
        public AudioSnapShort _fase4 = new AudioSnapShort();
        public AudioSnapShort _fase5 = new AudioSnapShort();
        public AudioSnapShort _fase6 = new AudioSnapShort();
        public AudioSnapShort _fase7 = new AudioSnapShort();
        public AudioSnapShort _fase8 = new AudioSnapShort();
        public AudioSnapShort _fase9 = new AudioSnapShort();

        /// <summary>
        /// Escolhe a musica pelo nome da scene ativa: "personagem" (selecao de idol e fases) e
        /// "fase1" a "fase9". Outra scene da NULL e o AudioController usa o _tipoMusica do Inspector.
        /// </summary>
        public TipoMusica verificarTipoMusicaScene()
        {
            switch (SceneManager.GetActiveScene().name)
            {
                case "personagem": return TipoMusica.PERSONAGEM;
                case "fase1": return TipoMusica.FASE1;
                case "fase2": return TipoMusica.FASE2;
                case "fase3": return TipoMusica.FASE3;
                case "fase4": return TipoMusica.FASE4;
                case "fase5": return TipoMusica.FASE5;
                case "fase6": return TipoMusica.FASE6;
                case "fase7": return TipoMusica.FASE7;
                case "fase8": return TipoMusica.FASE8;
                case "fase9": return TipoMusica.FASE9;
                default: return TipoMusica.NULL;
            }
        }
    }
}
