/*
 * Serializable tuning values for infinite mode: a speed modifier and two time intervals.
 */
using UnityEngine;

namespace Quametra
{
    [System.Serializable]
    public class InfinitySetting
    {
        public float ModificadorVelocidade = 1.1f;
        public float TempoParaAumentarVelocidade = 10.0f;
        public float TempoParaAumentarDificuldade = 60.0f;
    }
}
