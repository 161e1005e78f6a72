using System;

namespace Quametra.save
{
    /// <summary>
    /// Progresso de uma fase no save; a lista kawaiiSaveFile.levels é indexada por faseLevel - 1.
    /// </summary>
    [Serializable]
    public class Level
    {
        public int faseLevel;
        public bool unlocked;
        public bool completed;
        public int vezesVencidas;
        public int vezesJogadas;
        /// <summary>
        /// Maior quantidade de caveiras ganhas no modo fan attack.
        /// </summary>
        public int estrelasShowMode;
        /// <summary>
        /// Melhor score do modo infinito.
        /// </summary>
        public int scoreInfinity;

        public Level()
        {
        }

        /// <summary>
        /// Os dois últimos valores não têm campo no save: os chamadores só passam false.
        /// </summary>
        public Level(int faseLevel, bool unlocked, bool completed, int estrelasShowMode, bool fanAttackCompleto = false, bool infinitoCompleto = false)
        {
            this.faseLevel = faseLevel;
            this.unlocked = unlocked;
            this.completed = completed;
            this.estrelasShowMode = estrelasShowMode;
        }

        /// <summary>
        /// Guarda o score do modo infinito quando ele bate o melhor.
        /// </summary>
        public void aumentarScoreInfinity(int score)
        {
            if (score > scoreInfinity)
            {
                scoreInfinity = score;
            }
        }

        /// <summary>
        /// Guarda as caveiras ganhas no fan attack quando passam das já guardadas.
        /// </summary>
        public void aumentouEstrelas(int caveiras)
        {
            if (caveiras > estrelasShowMode)
            {
                estrelasShowMode = caveiras;
            }
        }
    }
}
