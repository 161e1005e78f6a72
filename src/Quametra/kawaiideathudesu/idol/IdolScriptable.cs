using System;
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.kawaiideathudesu.idol
{
    /// <summary>
    /// Dados da idol (o que o Unity guardava num asset): skins à venda, preço de cada evolução e as
    /// tabelas de evolução. PrecoEvolucaoPC[nivel] é o preço para passar do nivel ao seguinte, por isso
    /// o nivel maximo é PrecoEvolucaoPC.Count - 1 e cada lista Nivel* da evolucao tem uma entrada por nivel.
    /// </summary>
    [Serializable]
    public class IdolScriptable
    {
        [Header("Skins da Idol (a primeira é a skin inicial)")]
        public List<SkinIdol> skinsList;
        [Header("Preço em souls de cada evolução")]
        public List<int> PrecoEvolucaoPC;
        [Header("Tabelas de evolução")]
        public EvolucaoIdol evulocao;
    }
}
