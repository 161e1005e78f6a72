/*
 * Data types for a show (match) configuration, edited as a ScriptableObject asset created from the
 * KDD menu. The asset groups the phase, enemy-controller configs for fan-attack and show games,
 * infinite-mode values, fan-attack and intensity wave timings, per-difficulty wave lists, and the
 * match start delay and length. The three wave classes carry the same four fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;

namespace Quametra
{
    [CreateAssetMenu(fileName = "ShowSetting", menuName = "KDD/KDD - Show Setting", order = 1)]
    public class ShowSettingScriptable : ScriptableObject
    {
        public Fase fase;
        public StructConfigEnemyController settingsFanAttackGame;
        public StructConfigEnemyController settingsShowGame;
        public InfinitySetting infinito;
        public ShowSettingWaveFanAttack fanAttack;
        public ShowSettingWaveFanIntensity fanIntensity;
        public List<ShowSetting> waveSettings;
        public float TempoEsperarIniciarPartida = 3.0f;
        public float TempoNaPartida = 60.0f;

    }

    [System.Serializable]
    public class ShowSettingWave
    {
        public float tempoMinimo;
        public float tempoMaximo;
        public float modificadorVelocidade;
        public float tempoWaveSetting;
    }

    [System.Serializable]
    public class ShowSettingWaveFanAttack
    {
        public float tempoMinimo;
        public float tempoMaximo;
        public float modificadorVelocidade;
        public float tempoWaveSetting;
    }
    [System.Serializable]
    public class ShowSettingWaveFanIntensity
    {
        public float tempoMinimo;
        public float tempoMaximo;
        public float modificadorVelocidade;
        public float tempoWaveSetting;
    }
    [System.Serializable]
    public class ShowSetting
    {
        public string name;
        public DificuldadeShow level;
        public List<ShowSettingWave> waves;
    }

    /// <summary>
    /// Spawn tuning passed to SpawnerEnemy as ConfigEnemyController; probabilidade is read there as
    /// a percentage chance out of 100.
    /// </summary>
    [System.Serializable]
    public struct StructConfigEnemyController
    {
        /// <summary>
        /// Only this constructor clamps probabilidade to 0..100, for example -5 becomes 0 and 150
        /// becomes 100. Values set through serialization do not pass through it.
        /// </summary>
        public StructConfigEnemyController(int fanAttack_numerothread, float timeIntensityBegin, float timeIntensityFinish, bool spawnaFaAposMorteFa, int probabilidade)
        {
            this.fanAttack_numero_thread = fanAttack_numerothread;
            
            this.timeIntensityBegin = timeIntensityBegin;
            this.timeIntensityFinish = timeIntensityFinish;
            this.spawnaFaAposMorteFa = spawnaFaAposMorteFa;
            // The parameter is clamped in place before it is stored in the field.
            probabilidade = probabilidade < 0 ? 0 : probabilidade;
            probabilidade = probabilidade > 100 ? 100 : probabilidade;
            this.probabilidade = probabilidade;
        }
        public int fanAttack_numero_thread;
        public float timeIntensityBegin;
        public float timeIntensityFinish;
        public bool spawnaFaAposMorteFa;
        public int probabilidade;
    }
}
