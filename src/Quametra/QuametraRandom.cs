using System.Collections.Generic;

namespace Quametra
{
    /// <summary>
    /// Sorteios do jogo sobre UnityEngine.Random (que pode ser semeado).
    /// </summary>
    public static class QuametraRandom<T>
    {
        /// <summary>
        /// Verdade com chance de chance em total: Chance(3, 10) acerta cerca de 3 vezes em 10.
        /// </summary>
        public static bool Chance(int chance, int total)
        {
            // Range com inteiros exclui o maximo: sorteia 0..total-1.
            return UnityEngine.Random.Range(0, total) < chance;
        }

        /// <summary>
        /// Um item da lista, todos com a mesma chance.
        /// </summary>
        public static T Choice(List<T> itens)
        {
            return itens[UnityEngine.Random.Range(0, itens.Count)];
        }

        /// <summary>
        /// Um item pelo seu peso; os pesos não precisam somar 1: com {1,2} e pesos {10,30} o 1
        /// sai cerca de uma vez em quatro. Item de peso zero nunca sai.
        /// </summary>
        public static T WeightedChoice(T[] itens, float[] pesos)
        {
            float total = 0f;
            for (int i = 0; i < itens.Length; i++)
            {
                total += pesos[i];
            }

            float sorteio = UnityEngine.Random.Range(0f, total);
            float acumulado = 0f;
            for (int i = 0; i < itens.Length; i++)
            {
                acumulado += pesos[i];
                if (pesos[i] > 0f && sorteio <= acumulado)
                {
                    return itens[i];
                }
            }
            return itens[itens.Length - 1];
        }

        /// <summary>
        /// Transforma os pesos em probabilidades (cada peso dividido pela soma, somando 1).
        /// </summary>
        public static float[] probabilisticCalc(float[] pesos)
        {
            float total = 0f;
            foreach (float peso in pesos)
            {
                total += peso;
            }

            float[] probabilidades = new float[pesos.Length];
            for (int i = 0; i < pesos.Length; i++)
            {
                probabilidades[i] = pesos[i] / total;
            }
            return probabilidades;
        }
    }
}
