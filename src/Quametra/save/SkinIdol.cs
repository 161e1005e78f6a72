/*
 * Describes one serializable idol outfit: its name, kind, whether it is selected, and its price in
 * a given currency.
 */
using Quametra.kawaiideathudesu.idol;
using System;
using UnityEngine;

namespace Quametra.save
{
    [Serializable]
    public class SkinIdol
    {
        public string nome;
        public TipoSkin tipoRoupa;
        public bool escolhida;
        public int preco;
        public TipoMonetario tipoMoeda;
        /// <summary>
        /// The parameterless form yields the selected default outfit, while preco and tipoMoeda
        /// keep their type defaults.
        /// </summary>
        public SkinIdol()
        {
            this.nome = "default";
            this.tipoRoupa = TipoSkin.DEFAULT;
            this.escolhida = true;
        }
        public SkinIdol(string nome, TipoSkin tipo, bool escolhida, int preco, TipoMonetario tipoMoeda)
        {
            this.nome = nome;
            this.tipoRoupa = tipo;
            this.escolhida = escolhida;
            this.preco = preco;
            this.tipoMoeda = tipoMoeda;
        }
    }
}
