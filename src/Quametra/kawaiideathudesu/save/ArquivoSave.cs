using System;
using System.Collections.Generic;
using Quametra.kawaiideathudesu.idol;
using Quametra.save;
using SkinIdol = Quametra.save.SkinIdol;

namespace Quametra.kawaiideathudesu.save
{
    /// <summary>
    /// Arquivo de save do jogo (KawaiiAutoSave.Instance.kawaiiSaveFile). Um save novo já é jogável:
    /// a primeira idol comprada no nivel 1 com sua skin padrão e a fase 1 desbloqueada.
    /// </summary>
    [Serializable]
    public class ArquivoSave
    {
        /// <summary>
        /// nomeTipo da primeira idol da loja (Emmy), a que todo save novo já possui.
        /// </summary>
        public const string NomePrimeiraIdol = "Emmy";
        public const TipoIdol TipoPrimeiraIdol = TipoIdol.idolZumbi;

        public int lingua;
        public bool viuTutorialAtaque;
        public bool viuTutorialEspecial;
        public bool adsRemovidos;

        /// <summary>
        /// Indice = numero da fase - 1.
        /// </summary>
        public List<Level> levels;
        /// <summary>
        /// Chave = Idol.nomeTipo.
        /// </summary>
        public Dictionary<string, CaracteristicaIdol> caracteristicasIdols;
        public Dictionary<string, IEnumerable<SkinIdol>> skins;
        public Achiviment achiviments;
        /// <summary>
        /// Nomes (Idol.nomeTipo) das idols compradas.
        /// </summary>
        public List<string> idolNomeTipo;
        public List<int> ganhosSouls;
        public List<int> gastosSouls;
        public Produto produtos;

        public ArquivoSave()
        {
            this.levels = new List<Level> { new Level(1, true, false, 0) };
            this.caracteristicasIdols = new Dictionary<string, CaracteristicaIdol>();
            this.skins = new Dictionary<string, IEnumerable<SkinIdol>>();
            this.achiviments = new Achiviment();
            this.idolNomeTipo = new List<string>();
            this.ganhosSouls = new List<int>();
            this.gastosSouls = new List<int>();
            this.produtos = new Produto();

            AdicionarIdol(NomePrimeiraIdol, TipoPrimeiraIdol, new SkinIdol());
        }

        /// <summary>
        /// Registra uma idol comprada no nivel 1 com sua primeira skin (escolhida). Uma idol que o
        /// save já tem fica como está.
        /// </summary>
        public void AdicionarIdol(string nomeTipo, TipoIdol tipo, SkinIdol primeiraSkin)
        {
            if (!idolNomeTipo.Contains(nomeTipo))
            {
                idolNomeTipo.Add(nomeTipo);
            }
            if (!caracteristicasIdols.ContainsKey(nomeTipo) || caracteristicasIdols[nomeTipo] == null)
            {
                caracteristicasIdols[nomeTipo] = new CaracteristicaIdol(tipo);
            }
            if (!skins.ContainsKey(nomeTipo) || skins[nomeTipo] == null)
            {
                skins[nomeTipo] = new List<SkinIdol> { primeiraSkin };
            }
        }

        public void InserirGanhosSouls(int souls)
        {
            ganhosSouls.Add(souls);
        }

        public void InserirGastoSouls(int souls)
        {
            gastosSouls.Add(souls);
        }

        /// <summary>
        /// Souls disponiveis = soma dos ganhos - soma dos gastos.
        /// </summary>
        public int RecuperarSoulsDisponiveis()
        {
            int total = 0;
            foreach (int ganho in ganhosSouls)
            {
                total += ganho;
            }
            foreach (int gasto in gastosSouls)
            {
                total -= gasto;
            }
            return total;
        }

        /// <summary>
        /// Saldo de uma moeda. Só as souls são guardadas no save; as gems não têm ganhos, ficam em 0.
        /// </summary>
        public int ValorMonetario(TipoMonetario moeda)
        {
            return moeda == TipoMonetario.SOULS ? RecuperarSoulsDisponiveis() : 0;
        }

        public bool VerificarSeTemMoedaSuficiente(TipoMonetario moeda, int valor)
        {
            return ValorMonetario(moeda) >= valor;
        }

        /// <summary>
        /// True quando a fase de indice indiceLevel (numero da fase - 1) foi vencida ao menos
        /// vezesNecessarias vezes; uma fase que o save não tem conta como não vencida.
        /// </summary>
        public bool VerificarFaseDesbloqueada(int indiceLevel, int vezesNecessarias)
        {
            if (indiceLevel < 0 || indiceLevel >= levels.Count)
            {
                return false;
            }
            return levels[indiceLevel].vezesVencidas >= vezesNecessarias;
        }
    }
}
