using System;
using Quametra.kawaiideathudesu.idol;

namespace Quametra.kawaiideathudesu.save
{
    /// <summary>
    /// Progresso de uma idol comprada (ArquivoSave.caracteristicasIdols[nomeTipo]).
    /// </summary>
    [Serializable]
    public class CaracteristicaIdol
    {
        /// <summary>
        /// Começa em 1; as tabelas de evolução são lidas em nivel - 1.
        /// </summary>
        public int nivel = 1;
        public int killsIdol;
        public int killsSkillIdol;
        public TipoIdol tipo;

        public CaracteristicaIdol()
        {
        }

        public CaracteristicaIdol(TipoIdol tipo)
        {
            this.tipo = tipo;
        }

        /// <summary>
        /// nivelMaximo = PrecoEvolucaoPC.Count - 1 (o preço em PrecoEvolucaoPC[nivel] é o do próximo nivel).
        /// </summary>
        public bool IdolNivelMaximo(int nivelMaximo)
        {
            return nivel >= nivelMaximo;
        }
    }
}
