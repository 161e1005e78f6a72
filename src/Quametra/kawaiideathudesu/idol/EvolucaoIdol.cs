/*
 * Inspector-edited progression tables for an idol: the integer lists give each characteristic's
 * level per idol level, and the float lists and nested combo damage lists hold the values that
 * change with those levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Quametra.kawaiideathudesu.idol
{
    [System.Serializable]
    public class EvolucaoIdol
    {


        [Header("Indica Qual o Nivel de Cada Caracteristica a cada Nivel da idol")]
        public List<int> NivelDano;
        public List<int> NivelForcaVital;
        public List<int> NivelPoderMagico;
        public List<int> NivelDefesa;
        public List<int> NivelRecuo;
        public List<int> NivelVelocidade;

        /// <summary>
        /// Unity does not serialize nested lists, so each inner damage list gets its own
        /// serializable wrapper.
        /// </summary>
        [Serializable]
        public class EvolucaoDanoIdol
        {
            public List<int> dano;
        }

        [Header("Valores Modificados a partir do Nivel")]
        public List<EvolucaoDanoIdol> danoCombos;
        public List<float> forcaVital;
        public List<float> poderMagico;
        public List<float> defesa;
        public List<float> recuo;
        public List<float> velocidade;
    }
}
