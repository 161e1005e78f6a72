using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.save;

namespace Quametra.kawaiideathudesu.idol
{
    /// <summary>
    /// A idol: suas caracteristicas vêm do nivel guardado no save e das tabelas de evolução dos seus
    /// dados (cada lista Nivel* dá, para cada nivel da idol, o indice na lista de valores). Start é
    /// publico porque a loja chama Start nas idols inativas para reler o save.
    /// </summary>
    public class Idol : QuametraBehaviour
    {
        [Header("Identificação da Idol")]
        [Tooltip("Nome da idol, é a chave da idol no arquivo de save")]
        public string nomeTipo;
        public TipoIdol tipoIdol;

        [Header("Dados da Idol: skins, preços e evolução")]
        [SerializeField]
        private IdolScriptable scriptableIdol;

        [Header("Animacoes da Idol")]
        [SerializeField]
        private AnimacaoIdol animacoes;

        [Header("Caracteristicas no nivel atual")]
        [ReadOnly]
        public float poderMagico;
        [ReadOnly]
        [SerializeField]
        private float maximoPoderMagico = PoderMagico.Null;
        [ReadOnly]
        [SerializeField]
        private float forcaVital;
        [ReadOnly]
        [SerializeField]
        private float maximoForcaVital;
        [Tooltip("Fração do dano que a idol ignora. Ex: .2f tira 20% do dano")]
        [ReadOnly]
        [SerializeField]
        private float defesa;
        [ReadOnly]
        public float forcaRecuo;
        [ReadOnly]
        [SerializeField]
        private float velocidade = 1;

        private List<int> danoCombos;
        private IdolAudio audio;
        private bool idolIniciada;

        #region Getters e Setters
        public IdolScriptable ScriptableIdol { get => scriptableIdol; set => scriptableIdol = value; }
        public AnimacaoIdol Animacoes { get => animacoes; set => animacoes = value; }
        public IdolAudio Audio { get => audio; }
        public float MaximoPoderMagico { get => maximoPoderMagico; }
        public float ForcaVital { get => forcaVital; }
        public float MaximoForcaVital { get => maximoForcaVital; }
        public bool IdolIniciada { get => idolIniciada; }
        public List<SkinIdol> _skinIdol { get => scriptableIdol.skinsList; }

        /// <summary>
        /// Progresso da idol no save; null enquanto a idol não foi comprada.
        /// </summary>
        public CaracteristicaIdol Caracteristica
        {
            get
            {
                CaracteristicaIdol caracteristica = null;
                if (KawaiiAutoSave.Instance.kawaiiSaveFile != null)
                {
                    KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols.TryGetValue(nomeTipo, out caracteristica);
                }
                return caracteristica;
            }
        }
        #endregion

        #region Sobrescrever metodos da classe pai QuametraBehaviour
        public override void Start()
        {
            base.Start();
            // uma idol ainda não comprada mostra as caracteristicas do nivel 1
            definirCaracteristicas(Caracteristica != null ? Caracteristica.nivel : 1);

            audio = new IdolAudio(this);
            animacoes.Start(GetComponent<Animator>(), transform);
            definirSkinEscolhida();

            idolIniciada = true;
        }
        #endregion

        #region metodos da classe
        /// <summary>
        /// Lê as tabelas de evolução no nivel informado (1 = primeiro nivel) e começa a partida com
        /// a vida cheia e o poder magico vazio.
        /// </summary>
        private void definirCaracteristicas(int nivel)
        {
            EvolucaoIdol evolucao = scriptableIdol.evulocao;
            int indice = nivel - 1;

            danoCombos = evolucao.danoCombos[evolucao.NivelDano[indice]].dano;
            maximoForcaVital = evolucao.forcaVital[evolucao.NivelForcaVital[indice]];
            maximoPoderMagico = evolucao.poderMagico[evolucao.NivelPoderMagico[indice]];
            defesa = evolucao.defesa[evolucao.NivelDefesa[indice]];
            forcaRecuo = evolucao.recuo[evolucao.NivelRecuo[indice]];
            velocidade = evolucao.velocidade[evolucao.NivelVelocidade[indice]];

            forcaVital = maximoForcaVital;
            poderMagico = 0;
        }

        /// <summary>
        /// A idol usa o animador da skin escolhida no save, quando essa skin tem um.
        /// </summary>
        private void definirSkinEscolhida()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile == null || !KawaiiAutoSave.Instance.kawaiiSaveFile.skins.ContainsKey(nomeTipo))
                return;

            foreach (var skinSalva in KawaiiAutoSave.Instance.kawaiiSaveFile.skins[nomeTipo])
            {
                if (!skinSalva.escolhida)
                    continue;

                foreach (var skin in _skinIdol)
                {
                    if (skin.tipoSkin == skinSalva.tipoRoupa && skin.AnimatorCreationObject != null)
                    {
                        animacoes.DefinirAnimadorRuntime(skin.AnimatorCreationObject);
                    }
                }
            }
        }

        /// <summary>
        /// Sobe um nivel pagando em souls o preço da evolução (PrecoEvolucaoPC[nivel]) e salva; o
        /// save dispara KawaiiAutoSave.SaveEvent, que faz a loja reler a idol.
        /// </summary>
        public void aumentarNivel()
        {
            CaracteristicaIdol caracteristica = Caracteristica;
            if (caracteristica == null || caracteristica.IdolNivelMaximo(scriptableIdol.PrecoEvolucaoPC.Count - 1))
                return;

            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGastoSouls(scriptableIdol.PrecoEvolucaoPC[caracteristica.nivel]);
            caracteristica.nivel++;
            KawaiiAutoSave.Instance.Save();
        }

        /// <summary>
        /// Multiplicador da velocidade dos ataques.
        /// </summary>
        public float Velocidade()
        {
            return velocidade;
        }

        /// <summary>
        /// Dano do passo do combo (1 = primeiro golpe).
        /// </summary>
        public int Dano(int combo)
        {
            return danoCombos[Mathf.Clamp(combo, 1, danoCombos.Count) - 1];
        }

        public bool idolEstaViva()
        {
            return forcaVital > 0;
        }

        /// <summary>
        /// A defesa tira sua fração do dano; com defesa 1 ou mais a idol não perde vida.
        /// </summary>
        public void levarDano(float dano)
        {
            forcaVital = Mathf.Max(0, forcaVital - dano * (1f - Mathf.Clamp01(defesa)));
        }

        public void acrescentarForcaVital(float valor)
        {
            forcaVital = Mathf.Min(maximoForcaVital, forcaVital + valor);
        }

        public void acrescentarPoderMagico(float valor)
        {
            poderMagico = Mathf.Min(maximoPoderMagico, poderMagico + valor);
        }

        public void retirarPoderMagico(float valor)
        {
            poderMagico = Mathf.Max(0, poderMagico - valor);
        }

        /// <summary>
        /// Soma (ou tira, com valor negativo) defesa, como o escudo do Ursinho.
        /// </summary>
        public void ManipularDefesa(float valor)
        {
            defesa += valor;
        }
        #endregion
    }
}
