/*
 * Handles one idol's card in the shop: the buy confirmation box, the upgrade button, the level
 * labels, the lock and active visuals, and the stat point bars. IdolShop calls Start once and
 * Update every frame. Update reads the save file through KawaiiAutoSave.Instance to refresh the
 * visuals, while Start and ReStart rebind the button listeners and redraw the stat bars. Buying
 * records the idol with its first skin and calls ReStart; upgrading raises the idol's level and
 * subscribes ReStart to SaveEvent, and ReStart removes that subscription when it runs. Ownership
 * is checked two ways: through the caracteristicasIdols dictionary and through the idolNomeTipo
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.idol;
using UnityEngine.UI;
using Quametra.Analitica;
using Quametra.Util;
using Quametra.Audio;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// This is a plain serializable class, not a MonoBehaviour, so Unity never calls its Start or
    /// Update; IdolShop forwards those calls to it.
    /// </summary>
    [System.Serializable]
    public class PersonagemController
    {
        public delegate void ComprarIdolEvento();
        public delegate void UparIdolEvento();

        [SerializeField]
        string nome;
        [Header(" ----- Definição de Compra do Item ----- ")]
        [SerializeField]
        private GameObject caixaCompra;
        [SerializeField]
        private Button yesButton;
        [SerializeField]
        private Text textoValor;
        /// <summary>
        /// Soul cost of buying this idol. It is shown in textoValor and compared with the available
        /// souls both when the box opens and when Yes is pressed.
        /// </summary>
        [SerializeField]
        private int valorSouls;
        [Tooltip("Texto que fica abaixo do button, escolhemos a cor correta correspondente ao estado do botão")]
        [SerializeField]
        private Color32 corTextoDesabilitado;
        [Tooltip("Texto que fica abaixo do button, escolhemos a cor correta correspondente ao estado do botão")]
        [SerializeField]
        private Color32 corTextoHabilitado;
        [Header("Botão para ativar Caixa de Compra")]
        [SerializeField]
        private Button _BotaoAtivadorCaixaCompra;
        [Header("Idol ao qual pertence esse item")]
        [SerializeField]
        private Idol idol;
        [Header("Efeito Particle de Compra da Idol")]
        [SerializeField]
        ParticleSystem compraIdolEffect;
        /// <summary>
        /// Because this delegate is static, it is shared by every PersonagemController: a handler
        /// added here fires after a purchase of any idol.
        /// </summary>
        public static ComprarIdolEvento comprarIdolEvento;

        [Header("Configuracao de botão de Evolução da Idol")]
        [SerializeField]
        private Button _evolucaoButton;
        [SerializeField]
        private Text _evolucaoTexto;
        [Tooltip("Esse texto vai ser exibido quando a idol estiver no nivel maximo. Assim o jogador vai ter certeza que evoluiu completamente a idol")]
        [SerializeField]
        private Text _MaximoTexto;
        /// <summary>
        /// Shared across all instances like comprarIdolEvento. It is invoked after each upgrade
        /// click, once aumentarNivel has run.
        /// </summary>
        public static UparIdolEvento uparIdolEvento;

        /// <summary>
        /// Every label in this array receives the same saved level number each frame once the idol
        /// is owned.
        /// </summary>
        [Space(20)]
        [Header(" ----- Configuração do Nivel ----- ")]
        [SerializeField]
        private Text[] nivel;


        [Space(20)]
        [Header(" ----- Configuração Elementos Ativacao e Desativao Idol ----- ")]
        [Header("Caixa de Lock")]
        [SerializeField]
        List<GameObject> lockBox;
        [Header("Caixas de Active")]
        [SerializeField]
        List<GameObject> active;
        [Header("Valor Cor do Sprite Idol Desativada")]
        [SerializeField]
        private Color32 corDesativado;
        /// <summary>
        /// Cached from the idol in StartAtivacaoDesativacao. UpdateAtivacaoDesativacao tints it
        /// white when the idol is owned and corDesativado when it is locked.
        /// </summary>
        SpriteRenderer _idolSprite;

        /// <summary>
        /// Each stat panel holds one child per point. Each child needs an Image component and at
        /// least one child of its own, which HabilitarValorPonto hides.
        /// </summary>
        [Space(20)]
        [Header(" ----- Paineis de Informacoes sobre a idol ----- ")]
        [Header("Painel de Caracteristica")]
        [SerializeField]
        private GameObject _evolucaoVida;
        [SerializeField]
        private GameObject _evolucaoDamage;
        [SerializeField]
        private GameObject _evolucaoMagic;
        [SerializeField]
        private GameObject _evolucaoRecuo;
        [SerializeField]
        private GameObject _evolucaoDefesa;



        #region Selecao de Idol Loja
        public Idol Idol
        {
            get { return idol;  }
            set { idol = value; }
        }
        public List<GameObject> LockBox
        {
            get { return lockBox;  }
            set { lockBox = value; }
        }
        public List<GameObject> Active
        {
            get { return active; }
            set { active = value; }
        }
        public int ValorSouls
        {
            get { return valorSouls; }
            set { valorSouls = value; }
        }
        #endregion

        /// <summary>
        /// Must run only once. The Instanciar call replaces the serialized prefab reference with a
        /// scene copy, and it needs IdolShop.Instance, which is set in IdolShop.Awake. ReStart
        /// repeats the other steps but not this one.
        /// </summary>
        public void Start()
        {
            StartShop();
            StartAtivacaoDesativacao();
            StartInformacaoIdol();
            StartUpgradeIdol();

            if (textoValor != null)
            {
                textoValor.text = string.Empty + ValorSouls;
            }

            compraIdolEffect = IdolShop.Instance.Instanciar(compraIdolEffect.gameObject).GetComponent<ParticleSystem>();
            compraIdolEffect.gameObject.SetActive(false);
        }
        /// <summary>
        /// Re-runs idol.Start and the setup steps so the card reflects the new save state, then
        /// asks the shop to refresh its skins and packs. The final unsubscribe makes a SaveEvent
        /// subscription added by an upgrade fire only once.
        /// </summary>
        public void ReStart()
        {
            this.idol.Start();
            // ShopStart
            StartShop();
            StartAtivacaoDesativacao();
            StartInformacaoIdol();
            StartUpgradeIdol();

            if (textoValor != null)
            {
                textoValor.text = string.Empty + ValorSouls;
            }

            LojaController.Instance.Restart();
            // Destroi o Evento
            KawaiiAutoSave.SaveEvent -= ReStart;
        }
        /// <summary>
        /// Runs in this order each frame: visuals first, then the level labels, then the upgrade
        /// button. The last two return early while the idol is not in caracteristicasIdols.
        /// </summary>
        public void Update()
        {
            // Update Sprite Object 
            UpdateAtivacaoDesativacao();
            // Update Feedback Xp, Nivel
            UpdateXp();
            // Update Upgrade
            UpdateUpgradeIdol();
        }

        #region Shop
        public void StartShop()
        {
            if (_BotaoAtivadorCaixaCompra != null)
            {
                // Listeners are cleared first because ReStart calls this method again; without the
                // clear, each restart would add another handler that opens the box.
                _BotaoAtivadorCaixaCompra.onClick.RemoveAllListeners();
                _BotaoAtivadorCaixaCompra.onClick.AddListener(delegate
                {
                    _habilitarCaixaCompra(true);
                });
            }
        }
        /// <summary>
        /// Runs every time the box opens, so the Yes listener is reset each time and the button
        /// state follows the current soul balance. For example, a cost of 500 with 499 souls gives
        /// a disabled button and the disabled text colour.
        /// </summary>
        public void _habilitarCaixaCompra(bool status)
        {
            caixaCompra.SetActive(status);
            yesButton.onClick.RemoveAllListeners();
            yesButton.onClick.AddListener(_comprarItem);
            
            // Habilitar Button
            if ( KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis() >= this.ValorSouls )
            {
                yesButton.interactable = true;
                // Alterar Cor texto Button
                yesButton.GetComponentInChildren<Text>().color = corTextoHabilitado;
            }
            else
            {
                yesButton.interactable = false;
                // Alterar Cor Texto Button
                yesButton.GetComponentInChildren<Text>().color = corTextoDesabilitado;
            }
        }

        /// <summary>
        /// Besides spending souls, this marks the idol as the chosen one in ControladorIdol, plays
        /// the purchase sound and particle effect, and saves the idol with its starting skin.
        /// </summary>
        public void _comprarItem(){

            if (KawaiiAutoSave.Instance.kawaiiSaveFile.RecuperarSoulsDisponiveis() >= this.ValorSouls )
            {
                KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGastoSouls(this.ValorSouls);
            }

            ControladorIdol.nomeIdolEscolhida = this.idol.nomeTipo;
            ControladorIdol.tipoIdolEscolhida = this.idol.tipoIdol;

            AudioController.Instance.SomEfeitoComprarIdol();
            compraIdolEffect.gameObject.SetActive(true);
            // Calling Stop before Play restarts the effect from the beginning, even if an earlier
            // purchase burst is still running.
            compraIdolEffect.Stop();
            compraIdolEffect.Play();

            // Removing the handler before adding it keeps at most one ReStart handler from this
            // card on BuyIdolEvent, however many times the purchase runs.
            KawaiiAutoSave.BuyIdolEvent -= this.ReStart;
            KawaiiAutoSave.BuyIdolEvent += this.ReStart;
            // Entry 0 of skinsList is saved as the starting skin, so the list must contain at
            // least one entry.
            KawaiiAutoSave.Instance.salvarNovaIdol(
                this.idol.nomeTipo,
                this.idol.tipoIdol,
                this.idol.ScriptableIdol.skinsList[0].tipoSkin,
                this.idol.ScriptableIdol.skinsList[0].Name,
                this.idol.ScriptableIdol.skinsList[0].precoPc,
                this.idol.ScriptableIdol.skinsList[0].monetario
            );

            // ReStart also runs directly here, so the card updates without waiting for a save
            // event. comprarIdolEvento fires last.
            this.ReStart();
            if (comprarIdolEvento != null) {
                comprarIdolEvento();
            }
        }

        #endregion
        #region Upgrade/Evolution
        private void StartUpgradeIdol()
        {
            // The listener is cleared first so that repeated ReStart calls leave only a single
            // upgrade handler.
            this._evolucaoButton.onClick.RemoveAllListeners();
            this._evolucaoButton.onClick.AddListener(delegate
            {
                // Subscribed before aumentarNivel so that a later SaveEvent refreshes this card.
                // ReStart removes this subscription when it runs, and removing it before adding it
                // prevents duplicate handlers.
                KawaiiAutoSave.SaveEvent -= ReStart;
                KawaiiAutoSave.SaveEvent += ReStart;
                this.idol.aumentarNivel();
                AudioController.Instance.SomEfeitoUpgradeIdol();

                if(uparIdolEvento != null)
                {
                    uparIdolEvento();
                }
            });
        }
        /// <summary>
        /// Controls the upgrade button only for an owned idol whose object is active, which is the
        /// idol currently shown by the selection.
        /// </summary>
        private void UpdateUpgradeIdol()
        {
            // Caso a idol ainda não tenha sido comprada não realiza o update
            if (!idolComprada() || !this.idol.gameObject.activeSelf) { 
                return; 
            }
            
            // Habilita/Desabilita Button de Upgrade da Idol
            if (!(KawaiiAutoSave.Instance.kawaiiSaveFile.VerificarSeTemMoedaSuficiente(TipoMonetario.SOULS, this.idol.ScriptableIdol.PrecoEvolucaoPC[ KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel ]))){
                // Reached when the souls do not cover PrecoEvolucaoPC indexed by the saved level.
                // For example, at level 2 the price checked is PrecoEvolucaoPC[2].
                _evolucaoButton.interactable = false;
            } else {
                _evolucaoButton.interactable = true;
            }

            // Verefica se o Nivel Maximo foi Alcançado
            if(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].IdolNivelMaximo( this.idol.ScriptableIdol.PrecoEvolucaoPC.Count - 1) )
            {
                // Reached when IdolNivelMaximo, given the last index of PrecoEvolucaoPC, reports
                // the top level. The max state overrides the soul check above, because
                // interactable is set again here.
                _evolucaoButton.interactable = false;
                _evolucaoTexto.text = "MAX" ;
                
                // Japanese and Mandarin show the Image child of _MaximoTexto instead of the text
                // itself; other languages show the text and hide the image.
                if (KawaiiAutoSave.Instance.kawaiiSaveFile.lingua == Define.Lingua.JAPANESE || KawaiiAutoSave.Instance.kawaiiSaveFile.lingua == Define.Lingua.CHINESE_MANDARIN)
                {
                    _MaximoTexto.gameObject.SetActive(true);
                    _MaximoTexto.GetComponentInChildren<Image>().enabled = true;
                    _MaximoTexto.enabled = false; // Desabilitar Texto 
                }
                else
                {
                    _MaximoTexto.gameObject.SetActive(true);
                    _MaximoTexto.GetComponentInChildren<Image>().enabled = false;
                    _MaximoTexto.enabled = true; // Habilitar Texto
                }

            }else
            {
                // The price index here is read from idol.Caracteristica.nivel, while the button
                // check above reads the level from the save file.
                _evolucaoTexto.text = string.Empty +this.idol.ScriptableIdol.PrecoEvolucaoPC[this.idol.Caracteristica.nivel];
                _MaximoTexto.gameObject.SetActive(false);
            }
        }
        #endregion
        #region Update Xp

        void UpdateXp()
        {
            definirNivelIdol();
        }

        private void definirNivelIdol()
        {
            if (!idolComprada()) return;

            for (int i = 0; i < nivel.Length; i++)
            {
                nivel[i].text = string.Empty + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel;
            }
        }
        #endregion
        #region Bloquear e Ativar Idol

        /// <summary>
        /// An idol counts as owned here when it has saved characteristics. This returns false while
        /// no save file is loaded.
        /// </summary>
        bool idolComprada()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile == null) return false;

            return KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols.ContainsKey(this.idol.nomeTipo);
        }
        void StartAtivacaoDesativacao()
        {
            _idolSprite = this.idol.GetComponent<SpriteRenderer>();
        }
        /// <summary>
        /// Update do Sprite Idol, escolher o objeto que fica ativo/desativado
        /// </summary>
        public void UpdateAtivacaoDesativacao()
        {
            // ParentComponenta está Ativo ou Desativo
            if (!this.idol.gameObject.activeSelf)
            {
                // When the idol object is inactive, both the active and lock groups are hidden and
                // the sprite colour is left untouched.
                percorrerArray(active, false);
                percorrerArray(lockBox, false);

            }else if (verificarHabilitar()) {
                // For an owned idol, the active group is shown, the lock group is hidden and the
                // sprite is drawn at full white.
                percorrerArray(active, true);
                percorrerArray(lockBox, false);
                _idolSprite.color = Color.white;
            } else
            {
                // Div Lock
                percorrerArray(lockBox, true);
                percorrerArray(active, false);

                // Color Down
                _idolSprite.color = corDesativado;
            }

        }
        /// <summary>
        /// Atualizar Gameobjects
        /// </summary>
        /// <param name="objetos">GameObject</param>
        /// <param name="status">Status</param>
        private void percorrerArray(List<GameObject> objetos, bool status)
        {
            // A null list is skipped instead of being iterated.
            if (objetos == null) return;

            foreach (GameObject child in objetos)
            {
                child.SetActive(status);
            }
        }
        /// <summary>
        /// Verifica se o player já tem a idol
        /// </summary>
        /// <returns>Retorna True e False</returns>
        public bool verificarHabilitar()
        {
            // Uses the idolNomeTipo list, not the caracteristicasIdols dictionary that
            // idolComprada reads. It returns false when there is no save file.
            if (KawaiiAutoSave.Instance.kawaiiSaveFile == null) return false;

            return KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo.Contains(this.idol.nomeTipo);
        }
        #endregion
        #region Caracteristicas Idol
        private void StartInformacaoIdol()
        {
            // Nothing is drawn until the idol has saved characteristics. The saved level must be
            // at least 1, because current stats are read at index nivel - 1; at level 1, entry 0
            // is read.
            if ((KawaiiAutoSave.Instance.kawaiiSaveFile == null || !KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols.ContainsKey(this.idol.nomeTipo))) return;

            // Vida
            DefinirPontosLoop(_evolucaoVida, this.idol.ScriptableIdol.evulocao.NivelForcaVital[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1  ]);
            // Damage
            DefinirPontosLoop(_evolucaoDamage, this.idol.ScriptableIdol.evulocao.NivelDano[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1 ]);
            // Magic
            DefinirPontosLoop(_evolucaoMagic, this.idol.ScriptableIdol.evulocao.NivelPoderMagico[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1 ]);
            // Recuo
            DefinirPontosLoop(_evolucaoRecuo, this.idol.ScriptableIdol.evulocao.NivelRecuo[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1 ]);
            // Defesa
            DefinirPontosLoop(_evolucaoDefesa, this.idol.ScriptableIdol.evulocao.NivelDefesa[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1 ]);

            // Below max level, each stat also previews its next-level value: the point at the
            // index of the next value is drawn at 20% alpha. For example, NivelDano of 3 now and 4
            // next lights children 0 to 3 opaque and child 4 faint.
            if( !KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].IdolNivelMaximo( this.idol.ScriptableIdol.PrecoEvolucaoPC.Count - 1) )
            {
                // Vida
                Transform VidaPainel = _evolucaoVida.transform;

                int VidaPainelValor = this.idol.ScriptableIdol.evulocao.NivelForcaVital[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) ];
                int VidaPainelValorAnterior = this.idol.ScriptableIdol.evulocao.NivelForcaVital[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1];
                if (VidaPainelValor != VidaPainelValorAnterior)
                {
                    // The preview is drawn only when the value actually changes between levels,
                    // and it is skipped when the next value points past the last child.
                    if (VidaPainelValor < VidaPainel.childCount)
                        HabilitarValorPontoPreview(VidaPainel.GetChild(VidaPainelValor), 0);
                }

                // Damage
                Transform DamagePainel = _evolucaoDamage.transform;

                int DamagePainelValor = this.idol.ScriptableIdol.evulocao.NivelDano[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) ];
                int DamagePainelValorAnterior = this.idol.ScriptableIdol.evulocao.NivelDano[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1];
                if (DamagePainelValor != DamagePainelValorAnterior)
                {
                    if (DamagePainelValor < DamagePainel.childCount)
                        HabilitarValorPontoPreview(DamagePainel.GetChild(DamagePainelValor), 0);
                }                

                // Magic
                Transform MagicPainel = _evolucaoMagic.transform;

                int MagicPainelValor = this.idol.ScriptableIdol.evulocao.NivelPoderMagico[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) ];
                int MagicPainelValorAnterior = this.idol.ScriptableIdol.evulocao.NivelPoderMagico[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1];
                if (MagicPainelValor != MagicPainelValorAnterior)
                {
                    if(MagicPainelValor < MagicPainel.childCount)
                        HabilitarValorPontoPreview(MagicPainel.GetChild(MagicPainelValor), 0);
                }

                // Recuo
                Transform RecuoPainel = _evolucaoRecuo.transform;

                int RecuoPainelValor = this.idol.ScriptableIdol.evulocao.NivelRecuo[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) ];
                int RecuoPainelValorAnterior = this.idol.ScriptableIdol.evulocao.NivelRecuo[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1];
                if (RecuoPainelValor != RecuoPainelValorAnterior)
                {
                    if(RecuoPainelValor < RecuoPainel.childCount)
                        HabilitarValorPontoPreview(RecuoPainel.GetChild(RecuoPainelValor), 0);
                }

                // Defesa
                Transform DefesaPainel = _evolucaoDefesa.transform;

                int DefesaPainelValor = this.idol.ScriptableIdol.evulocao.NivelDefesa[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) ];
                int DefesaPainelValorAnterior = this.idol.ScriptableIdol.evulocao.NivelDefesa[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1];
                if (DefesaPainelValor != DefesaPainelValorAnterior)
                {
                    if(DefesaPainelValor < DefesaPainel.childCount)
                        HabilitarValorPontoPreview(DefesaPainel.GetChild(DefesaPainelValor), 0);
                }
            }
        }
        /// <summary>
        /// Draws the current-level points the same way as the start of StartInformacaoIdol, but
        /// without the next-level preview. It is skipped while the idol object is inactive.
        /// </summary>
        private void UpdateCaracteristicas()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile == null || !KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols.ContainsKey(this.idol.nomeTipo) || !this.idol.gameObject.activeSelf) { return; }

            // Vida
            DefinirPontosLoop(_evolucaoVida, this.idol.ScriptableIdol.evulocao.NivelForcaVital[ (KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1]);

            // Damage
            DefinirPontosLoop(_evolucaoDamage, this.idol.ScriptableIdol.evulocao.NivelDano[(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1]);

            // Magic
            DefinirPontosLoop(_evolucaoMagic, this.idol.ScriptableIdol.evulocao.NivelPoderMagico[(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1]);

            // Recuo
            DefinirPontosLoop(_evolucaoRecuo, this.idol.ScriptableIdol.evulocao.NivelRecuo[(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1]);

            // Defesa
            DefinirPontosLoop(_evolucaoDefesa, this.idol.ScriptableIdol.evulocao.NivelDefesa[(KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[this.idol.nomeTipo].nivel) - 1]);
        }
        /// <summary>
        /// Lights children 0 through valor inclusive, so a valor of 3 lights four points. A valor
        /// of 0 returns without lighting any, and points that are already lit are never turned back
        /// off here.
        /// </summary>
        private void DefinirPontosLoop(GameObject agregador, int valor)
        {
            if (valor == 0 ) { return; }

            Transform painel = agregador.transform;

            for (int i = 0; i < painel.childCount; i++)
            {
                if (i <= valor )
                {
                    HabilitarValorPonto(painel.GetChild(i), 0);
                }
            }

        }
        /// <summary>
        /// Shows a point as earned by hiding its child at index pontoHabilitar (always 0 in the
        /// calls here) and making its Image opaque white.
        /// </summary>
        private void HabilitarValorPonto(Transform p, int pontoHabilitar)
        {
            p.GetChild(pontoHabilitar).gameObject.SetActive(false);
            p.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        /// <summary>
        /// Works like HabilitarValorPonto but uses alpha 0.2, marking the point that the next level
        /// would add.
        /// </summary>
        private void HabilitarValorPontoPreview(Transform p, int pontoHabilitar)
        {
            p.GetChild(pontoHabilitar).gameObject.SetActive(false);
            p.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }
        #endregion
    }
}
