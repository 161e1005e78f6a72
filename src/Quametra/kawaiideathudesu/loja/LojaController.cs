/*
 * Drives the shop panel. Opening or closing it plays a set of GUIAnimator slides, three tab
 * buttons switch between the skins, characteristics and idol-information panels, and a pack area
 * shows whether ads were already removed in the save file. Awake publishes the component through
 * the static Instance, so each idol's PersonagemController can call Restart after a purchase or
 * upgrade. Start wires the button listeners once; calling it again would add duplicate listeners.
 * Restart refreshes the LojaSkin components on this same GameObject and then re-reads the ads
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Quametra.kawaiideathudesu.idol;


namespace Quametra.kawaiideathudesu.loja
{
    public class LojaController : MonoBehaviour
    {
        /// <summary>
        /// Set by the last LojaController to run Awake. PersonagemController.ReStart reaches the
        /// shop through it, so it must be set before any idol is bought or upgraded.
        /// </summary>
        public static LojaController Instance;


        [Space(20)]
        [Header(" ----- Animacoes Associadas ao Painel de Loja ----- ")]
        [SerializeField]
        protected GUIAnimator [] animacoes;
        [SerializeField]
        private Button _OpenPainel;
        [SerializeField]
        private Button _ClosePainel;

        [Space(20)]
        [Header(" ----- Troca de Paineis Interno da Loja ----- ")]
        [SerializeField]
        private GameObject _PackComprasPainel;
        [SerializeField]
        private Button _PackComprasButton;

        [Space(20)]
        [SerializeField]
        private GameObject _InformacoesIdolPainel;
        [SerializeField]
        private Button _InformacoesIdolsButton;

        [Space(20)]
        [SerializeField]
        private GameObject _CaracteristicasIdolPainel;
        [SerializeField]
        private Button _CaracteristicasIdolButton;

        [Space(20)]
        [SerializeField]
        private GameObject _SkinsPainel;
        [SerializeField]
        private Button _SkinsButton;

        [Space(20)]
        [Header(" ----- Compra de Skins ----- ")]
        [SerializeField]
        PacksCompras _packsCompras;

        /// <summary>
        /// True until the first open or close click plays the forward animations. animarPrimeiraVez
        /// flips it, and animarRevertido leaves it as it is.
        /// </summary>
        private bool habilitadoPrimeiraVez = true;

        /// <summary>
        /// These static hooks for skin purchase and IAP pack handling let other code assign and
        /// invoke handlers without holding a reference to the shop instance.
        /// </summary>
        public delegate void ComprarSkinIdol(Idol idol);
        public static ComprarSkinIdol EventoComprarSkin;
        public delegate bool InformacaoIAPSkinIdol(Idol idol, SkinLojaStruct skin);
        public static InformacaoIAPSkinIdol informacaoIAPSkinIdol;
        public delegate void ComprarPacotesIAP(PacksCompras.TipoPack tipo, int SoulsAdicionar);
        public static ComprarPacotesIAP comprarPacotesIAP;
        public delegate void InformacoesPacotesIAP(PacksCompras compras);
        public static InformacoesPacotesIAP informacoesPacotesIAP;

        #region Publico
        public PacksCompras PacksCompras
        {
            get { return _packsCompras;  }
            set { _packsCompras = value; }
        }
        #endregion
        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            StartAnimacoes();
            StartPainelInterno();

            StartPacks();
        }
        /// <summary>
        /// GetComponents only returns LojaSkin components on this same GameObject, not on its
        /// children. The pack state is re-read after the skins are refreshed.
        /// </summary>
        public void Restart()
        {
            LojaSkin[] componentes = GetComponents<LojaSkin>();

            foreach(LojaSkin l in componentes)
            {
                l.Restart();
            }

            VerificarPacotes();
        }

        void StartPacks()
        {
                       
        }

        /// <summary>
        /// When no save file is loaded yet, the else branch runs: the Remove Ads button is shown
        /// and the ads-removed badge stays hidden.
        /// </summary>
        public void VerificarPacotes()
        {
            if (KawaiiAutoSave.Instance.kawaiiSaveFile != null && KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos)
            {
                _packsCompras.AdsRemovidos.SetActive(true);
                _packsCompras.RemoverAds.gameObject.SetActive(false);
            }
            else
            {
                _packsCompras.AdsRemovidos.SetActive(false);
                _packsCompras.RemoverAds.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Padrões para a Painel Interno de Skins, Caracteristicas Idols, Informações Idols, etc.
        /// </summary>
        void StartPainelInterno()
        {
            // The pack purchase panel, its button and every pack header start hidden, so only the
            // idol-information tab is visible after Start.
            _PackComprasPainel.SetActive(false);
            _PackComprasButton.gameObject.SetActive(false);

            foreach(GameObject o in _packsCompras.TitleHeaderPackCompras)
            {
                o.SetActive(false);
            }

            _SkinsPainel.SetActive(false);
            _CaracteristicasIdolPainel.SetActive(false);
            _InformacoesIdolPainel.SetActive(true);

            // Each of the three tab listeners activates one panel and deactivates the other two,
            // which keeps exactly one of them visible.
            _SkinsButton.onClick.AddListener(delegate
            {
                _SkinsPainel.SetActive(true);
                _CaracteristicasIdolPainel.SetActive(false);
                _InformacoesIdolPainel.SetActive(false);
            });
            _CaracteristicasIdolButton.onClick.AddListener(delegate
            {
                _SkinsPainel.SetActive(false);
                _CaracteristicasIdolPainel.SetActive(true);
                _InformacoesIdolPainel.SetActive(false);
            });
            _InformacoesIdolsButton.onClick.AddListener(delegate
            {
                _SkinsPainel.SetActive(false);
                _CaracteristicasIdolPainel.SetActive(false);
                _InformacoesIdolPainel.SetActive(true);
            });
            
        }

        /// <summary>
        /// Ativando Animações que aparecem a direita da tela
        /// Aparecem ao ser clickado, e desaparece também ao clickado
        /// </summary>
        void StartAnimacoes()
        {
            // Both buttons share one handler, so the direction of the animation comes from
            // habilitadoPrimeiraVez, not from which button was pressed.
            _OpenPainel.onClick.AddListener(delegate
            {
                _ativarAnimacao();
            });

            _ClosePainel.onClick.AddListener(delegate
            {
                _ativarAnimacao();
            });
        }
        private void _ativarAnimacao()
        {
            if (habilitadoPrimeiraVez){
                animarPrimeiraVez();
            }else{
                animarRevertido();
            }
        }
        /// <summary>
        ///  Animacoes que aparecem a direita da tela 
        /// </summary>
        private void animarPrimeiraVez(){
            foreach (GUIAnimator a in animacoes){
                a.Play();
            }

            habilitadoPrimeiraVez = !habilitadoPrimeiraVez;
        }

        /// <summary>
        /// Animações são revertidas, escondendo no lado da tela
        /// </summary>
        private void animarRevertido(){
            foreach (GUIAnimator a in animacoes){
                a.PlayReverse();
            }
        }
    }
}
