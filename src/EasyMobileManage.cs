/*
 * Connects the game's own static events and UI buttons to the EasyMobile services for
 * leaderboards, achievements, interstitial and rewarded ads, in-app purchases, cloud saves and
 * platform login. The Start* routines subscribe handlers with a -= then += pair, so calling them
 * again keeps a single subscription per handler. Much of the flow is asynchronous: one-shot
 * delegate fields (shortAds, rewardAds, acaoPosCompra, acaoLogado, acaoNaoLogado) hold callbacks
 * until a service event fires, and coroutines wait for GameServices, InAppPurchasing or the local
 * save file to become ready before acting. Scores, purchases and ad removal end up in
 * KawaiiAutoSave.Instance.kawaiiSaveFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quametra.kawaiideathudesu;
using Quametra.kawaiideathudesu.achiviments;
using Quametra.kawaiideathudesu.fase;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Fase = Quametra.kawaiideathudesu.inimigo.Fase;
using Quametra.kawaiideathudesu.loja;
using Quametra.save;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using BayatGames.SaveGameFree;
using EasyMobile;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class EasyMobileManage : MonoBehaviour
{
    /// <summary>
    /// Static reference used by the score and store handlers (they call
    /// Instance.InserirScoreLeaderBoard and Instance.RecuperarProdutos rather than this), so it
    /// must point at a live component before those handlers run.
    /// </summary>
    public static EasyMobileManage Instance;

    public delegate void AcaoLogado();

    public delegate void AcaoNaoLogado();

    #region LEADER BOARD

    /// <summary>
    /// Created lazily by ShowEspecificUserScoreLeaderBoard and keyed by leaderboard name; a new
    /// request for the same leaderboard overwrites the previous callback, so only the latest one
    /// per name is kept.
    /// </summary>
    private Dictionary<string, RecuperarScoreLeaderBoardUserFase> _InformacoesFase;

    public delegate UnityEngine.SocialPlatforms.IScore RecuperarScoreLeaderBoardUserFase(string leaderboardName,
        IScore score);

    [Header("Leader Board")] public Button _ShowRanksGeral;
    public ButtonFaseRank _ShowRankfase;

    #endregion

    #region ACHIVIMENTS

    [Header("Achiviments")] public Button _ShowAchiviments;
    public Achiviments _Achiviments;

    #endregion

    #region ADS

    public delegate void AdsShortEvent(InterstitialAdNetwork network, AdPlacement location);

    /// <summary>
    /// One-shot multicast callback. ShortAds appends to it and InterstitialAdCompletedHandler
    /// invokes every appended callback once and then sets it to null, so two requests made before
    /// one interstitial completes are both answered by that single completion.
    /// </summary>
    private AdsShortEvent shortAds;

    public delegate void AdsRewardEvent(RewardedAdNetwork network, AdPlacement location);

    /// <summary>
    /// Same one-shot pattern as shortAds, but cleared only by RewardedAdCompletedHandler; a skipped
    /// rewarded ad leaves the callbacks in place for the next completed one.
    /// </summary>
    private AdsRewardEvent rewardAds;

    /// <summary>
    /// Set when a match ends (game over or victory) and consumed by _OnSceneLoaded, which turns it
    /// into exactly one interstitial request on the next qualifying scene load.
    /// </summary>
    private bool VoltandoFinalPartida;

    #endregion

    #region IAP

    public delegate void InicializacaoIAP();

    [Header("IAP")] public GameObject _errorCompraProduto;
    [Header("Botao de Restauracao Compras IOS")] public Button RestoreButton;
    public InicializacaoIAP inicializacaoIap;
    /// <summary>
    /// Only one pending post-purchase action exists at a time: each pack purchase request
    /// overwrites it before calling ComprarProduto, and PurchaseCompletedHandler runs it once and
    /// clears it. When it is null, a completed purchase is treated as a re-delivered earlier
    /// purchase.
    /// </summary>
    Action acaoPosCompra = null;
    /// <summary>
    /// Filled the first time the pack prices are shown after both services are initialized, then
    /// reused on later refreshes.
    /// </summary>
    IAPProduct[] produtos = null;

    #endregion

    #region SAVE GAME

    /// <summary>
    /// Kept so OnUserLoginFailed can stop the startup cloud-load routine before it loads the main
    /// scene.
    /// </summary>
    private IEnumerator corotinaStartSave;
    /// <summary>
    /// Also serves as a busy flag: _EventoSalvarGame starts a new save routine only while this is
    /// null, and SaveGameRotina sets it back to null as its last step.
    /// </summary>
    private IEnumerator corotinaSave;

    private Boolean conflitoSaveFile = false;

    #endregion

    #region Game Service Auth

    [Header("Autenticação Game Service")] public GameObject AlertNotLogged;

    public Button _RelogButton;

    public Button _NoRelogButton;

    [SerializeField] [ReadOnly] private bool logado = false;

    [SerializeField] [ReadOnly] private bool finalizouOperacao = false;

    /// <summary>
    /// Multicast lists filled by StartLeaderBoard and StartAchiviments. A successful login runs
    /// acaoLogado and then clears both lists; a failed login runs acaoNaoLogado and leaves both
    /// lists in place.
    /// </summary>
    private AcaoLogado acaoLogado;
    private AcaoNaoLogado acaoNaoLogado;

    #endregion

    [Header("Configuração do Componente de IAP")]
    public bool dontDrestoyOnLoad = true;

    public bool InstanciaPersistente = true;

    public bool RecuperarArquivoSave = true;

    public bool RealizarLoginPlataforma = true;

    public int QuantidadeAdsAssistirPartidaReviver = 1;

    #region Awake, GameCenter e IAP

    private void Awake()
    {
        _ShowRanksGeral.gameObject.SetActive(false);
        _ShowRankfase.desativarBotoes(false);
        _ShowAchiviments.gameObject.SetActive(false);

        Destroy(gameObject);
    }

    public void Start()
    {
    }

    #region LeaderBoard And RANKS

    private void StartLeaderBoard()
    {
        //verificar se pode ser persistente
        if (!InstanciaPersistente)
            return;

        //eventos da leader Board
        _ShowRanksGeral.onClick.AddListener(ShowLeaderBoard);
        // Each lambda captures its own Fase constant, so button faseN opens the leaderboard for
        // FASEN.
        _ShowRankfase.fase1.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE1); });
        _ShowRankfase.fase2.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE2); });
        _ShowRankfase.fase3.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE3); });
        _ShowRankfase.fase4.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE4); });
        _ShowRankfase.fase5.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE5); });
        _ShowRankfase.fase6.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE6); });
        _ShowRankfase.fase7.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE7); });
        _ShowRankfase.fase8.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE8); });
        _ShowRankfase.fase9.onClick.AddListener(() => { ShowEspecificLeaderBoard(Fase.FASE9); });

        // Removing before adding keeps at most one subscription of this method on the static
        // event, even if StartLeaderBoard runs more than once.
        GameOver.eventoGameScore -= _EventoGameOverScoreRanks;
        GameOver.eventoGameScore += _EventoGameOverScoreRanks;
        FaseShop.definirScoreFase -= _EventoDefinirScore;
        FaseShop.definirScoreFase += _EventoDefinirScore;

        // Both branches register the same login handlers; they differ only in the initial state of
        // the rank buttons, which login success or failure later overrides.
        if (GameServices.IsInitialized())
        {
            _ShowRankfase.habilitarBotoes(true);
            HabilitarComponentesUI(true);

            GameOver.eventoGameScore -= _EventoGameOverScoreRanks;
            GameOver.eventoGameScore += _EventoGameOverScoreRanks;
            
            acaoLogado -= _EventoAcaoLogadoRank;
            acaoLogado += _EventoAcaoLogadoRank;
            acaoNaoLogado -= _EventoAcaoNaoLogadoRank;
            acaoNaoLogado += _EventoAcaoNaoLogadoRank;
        }
        else
        {
            _ShowRankfase.habilitarBotoes(false);
            HabilitarComponentesUI(false);
            
            acaoLogado -= _EventoAcaoLogadoRank;
            acaoLogado += _EventoAcaoLogadoRank;
            acaoNaoLogado -= _EventoAcaoNaoLogadoRank;
            acaoNaoLogado += _EventoAcaoNaoLogadoRank;
        }
    }

    /// <summary>
    /// The int score is widened to long for ReportScore; the phase picks the leaderboard through
    /// RecuperarLeadBoardFase.
    /// </summary>
    private void _EventoGameOverScoreRanks(int score, Fase fase)
    {
        Instance.InserirScoreLeaderBoard(fase, score);
    }

    private void _EventoAcaoLogadoRank()
    {
        _ShowRankfase.habilitarBotoes(true);
        HabilitarComponentesUI(true);
    }

    private void _EventoAcaoNaoLogadoRank()
    {
        _ShowRankfase.habilitarBotoes(false);
        HabilitarComponentesUI(false);
    }

    private void _EventoDefinirScore(Fase fase)
    {
        // The lambda is stored in _InformacoesFase under the phase's leaderboard name. The value
        // reaches the save file through OnLocalUserScoreLoaded, which writes scoreInfinity itself;
        // the (int) cast truncates scores above int range in both places.
        ShowEspecificUserScoreLeaderBoard(fase, (leaderboardName, score) =>
        {
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels[(int) fase].scoreInfinity = (int) score.value;
            Debug.Log("Valor Score do GameService: " + (int) score.value);

            return score;
        });
    }

    /// <summary>
    /// An empty leaderboard name means the phase has no mapping, so nothing is sent. Otherwise the
    /// report is asynchronous and its only outcome is a log line from OnScoreReported.
    /// </summary>
    void InserirScoreLeaderBoard(Fase fase, long valor)
    {
        string nomePlacar = RecuperarLeadBoardFase(fase);

        if (nomePlacar == string.Empty)
        {
            Debug.LogWarning("Não existe Leader Board registrado para esta Fase!! " + fase);
            return;
        }

        Debug.Log("Iniciando procedimento de registro do Score da fase: " + nomePlacar);

        GameServices.ReportScore(valor, nomePlacar, OnScoreReported);
    }

    void OnScoreReported(Boolean gravado)
    {
        if (gravado)
        {
            Debug.Log("Score devidamente registrado!");
        }
        else
            Debug.LogError("Erro ao registrar o Score do jogo!");
    }

    void ShowLeaderBoard()
    {
    }

    void ShowEspecificLeaderBoard(Fase fase)
    {
    }

    /// <summary>
    /// Returns without any request when GameServices is not initialized or the phase has no
    /// leaderboard, so no callback is stored in either case. Otherwise the callback is stored or
    /// replaced under the leaderboard name and the user's own score is requested; the answer
    /// arrives in OnLocalUserScoreLoaded.
    /// </summary>
    void ShowEspecificUserScoreLeaderBoard(Fase fase,
        RecuperarScoreLeaderBoardUserFase score)
    {
        if (!GameServices.IsInitialized())
        {
            Debug.LogWarning("O componente de GameService não foi inicializado");
            return;
        }

        String leaderBoardFase = RecuperarLeadBoardFase(fase);

        if (leaderBoardFase == string.Empty)
        {
            Debug.LogWarning("Não existe Leader Board registrado para esta Fase!! " + fase);
            return;
        }

        if (_InformacoesFase == null)
            _InformacoesFase = new Dictionary<string, RecuperarScoreLeaderBoardUserFase>();

        //recupera o nome da fase para as novas informações de recuperação
        if (_InformacoesFase.ContainsKey(leaderBoardFase))
            _InformacoesFase[leaderBoardFase] = score;
        else
            _InformacoesFase.Add(leaderBoardFase, score);

        GameServices.LoadLocalUserScore(leaderBoardFase, OnLocalUserScoreLoaded);
    }

    /// <summary>
    /// Maps the leaderboard name back to a level index and copies the score into the save file.
    /// Example: "Tokyo" gives 2, so levels[2].scoreInfinity becomes (int)score.value. A null score,
    /// an unknown name (-1) or an index at or past levels.Count leaves the save file untouched.
    /// </summary>
    void OnLocalUserScoreLoaded(string leaderboardName, IScore score)
    {
        if (score != null)
        {
            Debug.Log("Your score is: " + score.value);
        }
        else
        {
            Debug.LogWarning("You don't have any score reported to leaderboard " + leaderboardName);
        }

        int fase = RecuperarLeadBoardFase(leaderboardName);

        if (fase == -1)
        {
            Debug.LogError("O nome do placar não foi encontrado nos Arquivos estaticos. Nome placa: " +
                           leaderboardName);
        }
        else if (score != null && fase < KawaiiAutoSave.Instance.kawaiiSaveFile.levels.Count)
        {
            KawaiiAutoSave.Instance.kawaiiSaveFile.levels[fase].scoreInfinity = (int) score.value;
        }
    }

    /// <summary>
    /// Forward map from phase to leaderboard name. Any Fase value other than FASE1 to FASE9 falls
    /// through and returns string.Empty, which callers treat as "no leaderboard".
    /// </summary>
    string RecuperarLeadBoardFase(Fase fase)
    {
        string nomePlacar = string.Empty;
        switch (fase)
        {
            case Fase.FASE1:
                nomePlacar = "Hokkaido";
                break;
            case Fase.FASE2:
                nomePlacar = "Akihabara";
                break;
            case Fase.FASE3:
                nomePlacar = "Tokyo";
                break;
            case Fase.FASE4:
                nomePlacar = "Shanghai";
                break;
            case Fase.FASE5:
                nomePlacar = "Hong Kong";
                break;
            case Fase.FASE6:
                nomePlacar = "Beijing";
                break;
            case Fase.FASE7:
                nomePlacar = "Los Angeles";
                break;
            case Fase.FASE8:
                nomePlacar = "San Francisco";
                break;
            case Fase.FASE9:
                nomePlacar = "New York";
                break;
        }

        return nomePlacar;
    }

    /// <summary>
    /// Reverse of the map above, with an exact, case-sensitive match. It returns 0 to 8 as level
    /// indices while _EventoDefinirScore indexes with (int)fase, so both address the same level
    /// only when FASE1 to FASE9 have underlying values 0 to 8.
    /// </summary>
    int RecuperarLeadBoardFase(string nomePlacar)
    {
        switch (nomePlacar)
        {
            case "Hokkaido":
                return 0; //Hokkaido
            case "Akihabara":
                return 1; //Akihabara
            case "Tokyo":
                return 2; //Tokyo
            case "Shanghai":
                return 3; //Shanghai
            case "Hong Kong":
                return 4; //Hong Kong
            case "Beijing":
                return 5; //Beijing
            case "Los Angeles":
                return 6; //Los Angeles
            case "San Francisco":
                return 7; //San Francisco
            case "New York":
                return 8; //New York
            default:
                return -1;
        }
    }

    /// <summary>
    /// Only the general-ranks button is toggled here; the per-phase buttons are handled separately
    /// through habilitarBotoes.
    /// </summary>
    void HabilitarComponentesUI(bool habilitar)
    {
        _ShowRanksGeral.interactable = habilitar;
    }

    #endregion

    #region ACHIVIMENTS

    /// <summary>
    /// Unlike StartLeaderBoard, the login handlers are registered only when GameServices is not yet
    /// initialized; if it already is, the button is simply shown and later login events do not
    /// touch it.
    /// </summary>
    private void StartAchiviments()
    {
        //verificar se pode ser persistente
        if (!InstanciaPersistente)
            return;

        _ShowAchiviments.onClick.AddListener(exibirAchiviments);

        // Each subscription forwards one gameplay or store event to the matching check on
        // _Achiviments. Buying or upgrading an idol both trigger the full recheck of idol
        // achievements.
        ControladorUI.eventoScores -= _EventoScore;
        ControladorUI.eventoScores += _EventoScore;
        ControladorUI.eventoKills -= _EventoKill;
        ControladorUI.eventoKills += _EventoKill;
        GameOver.eventoGameOver -= _EventoGameOver;
        GameOver.eventoGameOver += _EventoGameOver;
        VitoriaPartida.eventoVitoria -= _EventoVitoria;
        VitoriaPartida.eventoVitoria += _EventoVitoria;
        LojaController.EventoComprarSkin -= _EventoCompraSkin;
        LojaController.EventoComprarSkin += _EventoCompraSkin;
        PersonagemController.comprarIdolEvento -= _EventoComprarIdol;
        PersonagemController.comprarIdolEvento += _EventoComprarIdol;
        PersonagemController.uparIdolEvento -= _EventoUparIdol;
        PersonagemController.uparIdolEvento += _EventoUparIdol;

        if (GameServices.IsInitialized())
        {
            _ShowAchiviments.gameObject.SetActive(true);
        }
        else
        {
            _ShowAchiviments.gameObject.SetActive(false);
            
            acaoLogado -= _AcaoLogadoAchievement;
            acaoLogado += _AcaoLogadoAchievement;
            acaoNaoLogado -= _AcaoNaoLogadoAchievement;
            acaoNaoLogado += _AcaoNaoLogadoAchievement;
        }
    }

    private void _AcaoLogadoAchievement()
    {
        _ShowAchiviments.gameObject.SetActive(true);
    }

    private void _AcaoNaoLogadoAchievement()
    {
        _ShowAchiviments.gameObject.SetActive(false);
    }

    private void _EventoScore(int score)
    {
        _Achiviments.ReportScoreAchiviments(score);
    }

    private void _EventoKill(int kill)
    {
        _Achiviments.ReportKillsAchiviments(kill);
    }

    private void _EventoGameOver()
    {
        _Achiviments.ReportEndMatchGameoverAchiviments();
    }

    private void _EventoVitoria()
    {
        _Achiviments.ReportEndMatchVictoryAchiviments();
    }

    private void _EventoCompraSkin(Idol idol)
    {
        _Achiviments.ReportBuySkinsIdols();
    }

    private void _EventoComprarIdol()
    {
        _Achiviments.CheckAllAchievementsIdolsAtivas();
    }

    private void _EventoUparIdol()
    {
        _Achiviments.CheckAllAchievementsIdolsAtivas();
    }

    void exibirAchiviments()
    {
    }

    /// <summary>
    /// Debloqueia um achiviment do método passado
    /// </summary>
    /// <param name="nome">Nome.</param>
    public void DebloquearAchiviment(String nome)
    {
        if (GameServices.IsInitialized())
        {
            GameServices.UnlockAchievement(nome, (sucess) =>
            {
                if (sucess)
                {
                    Debug.Log("Achiviment registrado com sucesso! Nome: " + nome);
                }
                else
                {
                    Debug.LogError("Ocorreu um erro ao registrar o achiviment! Nome: " + nome);
                }
            });
        }
        else
        {
            Debug.LogWarning("Componente de GameService não foi inicializado");
        }
    }

    /// <summary>
    /// Reportar um Achiviment com um valor incremental, assim ele atualiza seu valor parcialmente
    /// </summary>
    /// <param name="nome">Nome do Achiviment.</param>
    /// <param name="valor">Valor a ser atualizado.</param>
    public void ReportarAchivimentsIncrementais(String nome, float valor)
    {
        if (GameServices.IsInitialized())
        {
            GameServices.ReportAchievementProgress(nome, valor, (sucess) =>
            {
                if (sucess)
                {
                    Debug.Log("Achiviment registrado com sucesso! Nome: " + nome);
                }
                else
                {
                    Debug.LogError("Ocorreu um erro ao registrar o achiviment! Nome: " + nome);
                }
            });
        }
        else
        {
            Debug.LogWarning("Componente de GameService Não Inicializados");
        }
    }

    #endregion

    #region ADS

    /// <summary>
    /// Game over and victory both route to ExecutarShortAdsFinalPartida, which only arms
    /// VoltandoFinalPartida; the interstitial itself is requested on the next scene load that
    /// matches _OnSceneLoaded.
    /// </summary>
    private void StartAds()
    {
        //verificar se pode ser persistente
        if (!InstanciaPersistente)
            return;

        Advertising.InterstitialAdCompleted += InterstitialAdCompletedHandler;
        Advertising.RewardedAdCompleted += RewardedAdCompletedHandler;
        Advertising.RewardedAdSkipped += RewardedAdSkippedHandler;
        Advertising.AdsRemoved += AdsRemovedHandler;
        SceneManager.sceneLoaded -= _OnSceneLoaded;
        SceneManager.sceneLoaded += _OnSceneLoaded;

        GameOver.eventoGameOver -= ExecutarShortAdsFinalPartida;
        GameOver.eventoGameOver += ExecutarShortAdsFinalPartida;
        VitoriaPartida.eventoVitoria -= ExecutarShortAdsFinalPartida;
        VitoriaPartida.eventoVitoria += ExecutarShortAdsFinalPartida;
    }

    private void _OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
    {
        // Matches the exact name "personagem" or any name containing "fase", for example "fase3".
        // The flag is cleared before ShortAds is called, so each finished match leads to one
        // interstitial request at most.
        if (scene.name.Equals("personagem") || scene.name.Contains("fase"))
        {
            if (VoltandoFinalPartida)
            {
                VoltandoFinalPartida = false;
                //Inserindo aqui o Ads
                ShortAds((network, location) =>
                {
                    if (network == InterstitialAdNetwork.UnityAds)
                    {
                        Debug.Log("Exibindo Ads da Unity. Localização: " + location.Name);
                    }
                });
            }
        }
    }

    private void ExecutarShortAdsFinalPartida()
    {
        VoltandoFinalPartida = true;
    }

    /// <summary>
    /// Grants data privacy consent through Advertising and then reads back the resulting consent
    /// status.
    /// </summary>
    void Concentimento()
    {
        Advertising.GrantDataPrivacyConsent();
        ConsentStatus consentStatus = Advertising.DataPrivacyConsent;
    }

    /// <summary>
    /// With ads removed in the save file, the banner is hidden and, when destroir is true, also
    /// destroyed. A null save file counts as "not removed", so the banner is shown at the bottom.
    /// </summary>
    void Banner(Boolean destroir)
    {
        if (KawaiiAutoSave.Instance.kawaiiSaveFile != null && KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos)
        {
            Debug.Log("Jogador Comprou remoção de Ads");
            Advertising.HideBannerAd();
            
            if (destroir)
                Advertising.DestroyBannerAd();
            
            return;
        }

        Advertising.ShowBannerAd(BannerAdPosition.Bottom);
    }

    /// <summary>
    /// Marks ads as removed, persists the save at once and asks the store to refresh its pack
    /// state. It dereferences kawaiiSaveFile directly, so callers must make sure it is loaded; the
    /// purchase path does this through waitFileSave.
    /// </summary>
    void RemoverAds()
    {
        KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos = true;
        KawaiiAutoSave.Instance.Save();

        LojaController.Instance.VerificarPacotes();
    }

    /// <summary>
    /// Evento chamado quando os Ads são removidos
    /// </summary>
    void AdsRemovedHandler()
    {
        Debug.Log("Ads were removed.");
    }

    /// <summary>
    /// When ads are removed the method returns early and the callback is never invoked. Otherwise
    /// each call appends the callback and starts its own WaitShortAds coroutine.
    /// </summary>
    public void ShortAds(AdsShortEvent evento)
    {
        if (KawaiiAutoSave.Instance.kawaiiSaveFile != null && KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos)
        {
            Debug.Log("Jogador Comprou remoção de Ads");
            return;
        }

        shortAds += evento;

        StartCoroutine(WaitShortAds());
    }

    /// <summary>
    /// Evento chamado ao finalizar o Ads exibido
    /// </summary>
    /// <param name="network"></param>
    /// <param name="location"></param>
    void InterstitialAdCompletedHandler(InterstitialAdNetwork network, AdPlacement location)
    {
        if (shortAds != null)
        {
            shortAds(network, location);
            shortAds = null;
        }
    }

    /// <summary>
    /// Aguarda até o Ads ficar pronto para set exibido
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitShortAds()
    {
        bool isReady = Advertising.IsInterstitialAdReady();

        yield return new WaitUntil(() => isReady = Advertising.IsInterstitialAdReady());

        if (isReady)
        {
            Advertising.ShowInterstitialAd();
        }
    }

    /// <summary>
    /// Checks readiness once, with no waiting. If no rewarded ad is ready, nothing is shown but the
    /// callback stays queued in rewardAds and runs on the next rewarded ad that completes.
    /// </summary>
    public void ShowRewardAds(AdsRewardEvent evento)
    {
        if (KawaiiAutoSave.Instance.kawaiiSaveFile != null && KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos)
        {
            Debug.Log("Jogador Comprou remoção de Ads");
            return;
        }

        Debug.Log("Procurando Ads a serem exibidos!!");

        rewardAds += evento;

        if (Advertising.IsRewardedAdReady())
        {
            Advertising.ShowRewardedAd();
        }
    }

    /// <summary>
    /// Invokes and clears the queued reward callbacks; this is the only place rewardAds is reset.
    /// </summary>
    private void RewardedAdCompletedHandler(RewardedAdNetwork network, AdPlacement location)
    {
        Debug.Log("Rewarded ad has completed. The user should be rewarded now.");

        if (rewardAds != null)
        {
            rewardAds(network, location);
            rewardAds = null;
        }
    }

    private void RewardedAdSkippedHandler(RewardedAdNetwork network, AdPlacement location)
    {
        Debug.LogWarning("Rewarded ad was skipped. The user should NOT be rewarded.");
    }

    /// <summary>
    /// Aguarda até o RewardAds estar pronto para ser exibido
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitRewardAds()
    {
        bool isReady = Advertising.IsRewardedAdReady();

        yield return new WaitUntil(() => isReady = Advertising.IsRewardedAdReady());

        if (isReady)
        {
            Advertising.ShowRewardedAd();
        }
    }

    #endregion

    #region IAP

    /// <summary>
    /// Starts purchasing initialization, then subscribes the purchase, initialization and
    /// promotional handlers and the store's three request events, each with the remove-then-add
    /// pair. The restore button starts hidden.
    /// </summary>
    void StartIAP()
    {
        //verificar se pode ser persistente
        if (!InstanciaPersistente)
            return;

        //Start IAP
        InAppPurchasing.InitializePurchasing();

        InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
        InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;

        InAppPurchasing.InitializeSucceeded -= PurchaseInitializaSucesfull;
        InAppPurchasing.InitializeSucceeded += PurchaseInitializaSucesfull;
        InAppPurchasing.InitializeFailed -= PurchaseInitializaFail;
        InAppPurchasing.InitializeFailed += PurchaseInitializaFail;

        InAppPurchasing.PromotionalPurchaseIntercepted -= PromotionalPurchaseInterceptedHandler;
        InAppPurchasing.PromotionalPurchaseIntercepted += PromotionalPurchaseInterceptedHandler;

        LojaController.informacaoIAPSkinIdol -= _EvetoInformacaoProdutos;
        LojaController.informacaoIAPSkinIdol += _EvetoInformacaoProdutos;
        LojaController.comprarPacotesIAP -= _EventoCompraProdutosPacks;
        LojaController.comprarPacotesIAP += _EventoCompraProdutosPacks;
        LojaController.informacoesPacotesIAP -= _EventoInformacaoProdutosPacks;
        LojaController.informacoesPacotesIAP += _EventoInformacaoProdutosPacks;

        RestoreButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Evento que intercepta a chamada para informação do produto em specific Idol
    /// </summary>
    /// <param name="idol"></param>
    /// <param name="skin"></param>
    /// <returns></returns>
    Boolean _EvetoInformacaoProdutos(Idol idol, SkinLojaStruct skin)
    {
        //Criar a Action
        Action downSkin = () =>
        {
            if (!GameServices.IsInitialized() || !InAppPurchasing.IsInitialized())
            {
                //Painel Específico do Skin e Botão de Compra do Skin
                skin.BotaoBuySkin.interactable = false;
                Debug.LogWarning("Não Esta Logado no sistema");
                //Plano de fundo do modelo do preço
                skin.BotaoBuySkin.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                skin.textoPreco.text = "Offline";
            }
            else
            {
                //Painel Específico do Skin e Botão de Compra do Skin
                skin.BotaoBuySkin.interactable = true;
                //Plano de fundo do modelo do preço
                skin.BotaoBuySkin.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f);
                skin.textoPreco.text = "" + skin.preco;
            }
        };

        //concomitância de eventos
        if (!InAppPurchasing.IsInitialized() || !GameServices.IsInitialized())
        {
            StartCoroutine(EsperarComponenteIAPInicializar(downSkin));

            //Painel Específico do Skin e Botão de Compra do Skin
            skin.BotaoBuySkin.interactable = false;
            Debug.LogWarning("Componente de IAP ou Game Services ainda não inicializado");
            //Plano de fundo do modelo do preço
            skin.BotaoBuySkin.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            skin.textoPreco.text = "Offline";
            return false;
        }

        //Executando a action
        downSkin();
        return true;
    }

    /// <summary>
    /// Evento que intercepta a chamada para informação dos packs
    /// </summary>
    /// <param name="packs"></param>
    void _EventoInformacaoProdutosPacks(PacksCompras packs)
    {
        Action downSkin = () =>
        {
            if (produtos == null)
            {
                produtos = Instance.RecuperarProdutos();
            }

            packs.RemoverAds.interactable = true;
            packs.PrecoRemoverAds.color = new Color(1f, 1f, 1f);

            foreach (var pacote in packs.pacotes)
            {
                pacote.ComprarPack.interactable = true;
                pacote.PrecoPack.color = new Color(1f, 1f, 1f);
            }

            // Products are matched by exact name. Example: "Soul Pack Medium" updates only packs
            // whose tipo is Medium. The localized store price is preferred and the configured
            // Price is the fallback; a product name that matches no branch changes no label.
            for (int i = 0; i < produtos.Length; i++)
            {
                if (produtos[i].Name == "Remove Ads KDD")
                {
                    if (RecuperarMetadadosLocalizadosProduto(produtos[i].Name) != null)
                        packs.PrecoRemoverAds.text = RecuperarMetadadosLocalizadosProduto(produtos[i].Name)
                            .localizedPriceString;
                    else
                        packs.PrecoRemoverAds.text = produtos[i].Price;

                    // When the remove-ads product is already owned, for example on a reinstall,
                    // showing the packs also sets adsRemovidos and saves.
                    Boolean produtoComprado = InAppPurchasing.IsProductOwned("Remove Ads KDD");
                    Debug.Log("O Pacote de Remoção de Ads Owned por esse usuario? " + produtoComprado);

                    if (produtoComprado)
                        RemoverAds();
                }
                else
                {
                    foreach (var pacote in packs.pacotes)
                    {
                        if (produtos[i].Name == "Soul Pack Small" && pacote.tipo == PacksCompras.TipoPack.Small)
                        {
                            if (RecuperarMetadadosLocalizadosProduto(produtos[i].Name) != null)
                                pacote.PrecoPack.text = RecuperarMetadadosLocalizadosProduto(produtos[i].Name)
                                    .localizedPriceString;
                            else
                                pacote.PrecoPack.text = produtos[i].Price;
                        }
                        else if (produtos[i].Name == "Soul Pack Medium" &&
                                 pacote.tipo == PacksCompras.TipoPack.Medium)
                        {
                            if (RecuperarMetadadosLocalizadosProduto(produtos[i].Name) != null)
                                pacote.PrecoPack.text = RecuperarMetadadosLocalizadosProduto(produtos[i].Name)
                                    .localizedPriceString;
                            else
                                pacote.PrecoPack.text = produtos[i].Price;
                        }
                        else if (produtos[i].Name == "Soul Pack Large" && pacote.tipo == PacksCompras.TipoPack.Large)
                        {
                            if (RecuperarMetadadosLocalizadosProduto(produtos[i].Name) != null)
                                pacote.PrecoPack.text = RecuperarMetadadosLocalizadosProduto(produtos[i].Name)
                                    .localizedPriceString;
                            else
                                pacote.PrecoPack.text = produtos[i].Price;
                        }
                    }
                }
            }

            LojaController.Instance.VerificarPacotes();
        };

        if (!InAppPurchasing.IsInitialized() || !GameServices.IsInitialized())
        {
            StartCoroutine(EsperarComponenteIAPInicializar(downSkin));

            packs.RemoverAds.interactable = false;
            packs.PrecoRemoverAds.color = new Color(0.5f, 0.5f, 0.5f);
            packs.PrecoRemoverAds.text = "Offline";

            foreach (var pacote in packs.pacotes)
            {
                pacote.ComprarPack.interactable = false;
                pacote.PrecoPack.color = new Color(0.5f, 0.5f, 0.5f);
                pacote.PrecoPack.text = "Offline";
            }
        }
        else
            downSkin();
    }

    /// <summary>
    /// Evento que intercepta a chamada para realizar a compra do pack
    /// </summary>
    /// <param name="tipo"></param>
    void _EventoCompraProdutosPacks(PacksCompras.TipoPack tipo, int souls)
    {
        if (InAppPurchasing.IsInitialized())
        {
            switch (tipo)
            {
                case PacksCompras.TipoPack.Ads:
                    //Inserir Ads
                    acaoPosCompra = () =>
                    {
                        StartCoroutine(waitFileSave(() => { RemoverAds(); }));
                    };
                    ComprarProduto("Remove Ads KDD");
                    break;
                case PacksCompras.TipoPack.Small:
                    acaoPosCompra = () =>
                    {
                        StartCoroutine(waitFileSave(() =>
                        {
                            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGanhosSouls(souls);
                            KawaiiAutoSave.Instance.Save();
                        }));
                    };
                    ComprarProduto("Soul Pack Small");
                    break;
                case PacksCompras.TipoPack.Medium:
                    acaoPosCompra = () =>
                    {
                        StartCoroutine(waitFileSave(() =>
                        {
                            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGanhosSouls(souls);
                            KawaiiAutoSave.Instance.Save();
                        }));
                    };
                    ComprarProduto("Soul Pack Medium");
                    break;
                case PacksCompras.TipoPack.Large:
                    acaoPosCompra = () =>
                    {
                        StartCoroutine(waitFileSave(() =>
                        {
                            KawaiiAutoSave.Instance.kawaiiSaveFile.InserirGanhosSouls(souls);
                            KawaiiAutoSave.Instance.Save();
                        }));
                    };
                    ComprarProduto("Soul Pack Large");
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Eperar Inicializar todos os componentes de IAP e GameService para executar uma ação
    /// </summary>
    /// <param name="acao"></param>
    /// <returns></returns>
    IEnumerator EsperarComponenteIAPInicializar(Action acao)
    {
        yield return new WaitUntil(
            () => InAppPurchasing.IsInitialized() == true && GameServices.IsInitialized() == true);

        if (acao != null)
        {
            acao();
        }
    }

    /// <summary>
    /// Recuperar todos os produtos
    /// </summary>
    /// <returns></returns>
    IAPProduct[] RecuperarProdutos()
    {
        if (!InAppPurchasing.IsInitialized())
        {
            Debug.LogError("Componente de IAP não inicializado");
            return null;
        }

        //Recuperando todos os produtos do componente
        IAPProduct[] produto = InAppPurchasing.GetAllIAPProducts();
        Debug.Log("Quantidade de produtos: " + produto.Length);

        foreach (var p in produto)
        {
            Debug.Log("Product name: " + p.Name);
        }

        return produto;
    }

    /// <summary>
    /// recuperar metadados de um produto
    /// </summary>
    /// <param name="produto"></param>
    /// <returns></returns>
    ProductMetadata RecuperarMetadadosLocalizadosProduto(String produto)
    {
        if (!InAppPurchasing.IsInitialized())
        {
            Debug.LogError("Componente de IAP não inicializado");
            return null;
        }

        IAPProduct[] produtos = EM_Settings.InAppPurchasing.Products;

        foreach (var p in produtos)
        {
            ProductMetadata data = InAppPurchasing.GetProductLocalizedData(p.Name);

            if (data != null && p.Name == produto)
            {
                Debug.Log("Localized title: " + data.localizedTitle);
                Debug.Log("Localized description: " + data.localizedDescription);
                Debug.Log("Localized price string: " + data.localizedPriceString);

                return data;
            }
        }

        Debug.LogWarning("Produto não esta localizado para este pais");
        return null;
    }

    /// <summary>
    /// compra de um produto
    /// </summary>
    /// <param name="produto"></param>
    void ComprarProduto(String produto)
    {
        Debug.Log("Comprando produto: " + produto);
        if (InAppPurchasing.IsInitialized())
        {
            InAppPurchasing.Purchase(produto);
        }
        else
        {
            Debug.LogError("Componente de IAP não inicializado");
        }
    }

    /// <summary>
    /// Ler Recibo de compra do Google
    /// </summary>
    void ReadGooglePlayReceipt(String produto)
    {
        Debug.Log("Coletando Recibo de " + produto);
        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayReceipt receipt = InAppPurchasing.GetGooglePlayReceipt(produto);
            Debug.Log("Recibo coletado... " + receipt);
            if (receipt != null)
            {
                Debug.Log("Package Name: " + receipt.packageName);
                Debug.Log("Product ID: " + receipt.productID);
                Debug.Log("Purchase Date: " + receipt.purchaseDate.ToShortDateString());
                Debug.Log("Purchase State: " + receipt.purchaseState.ToString());
                Debug.Log("Transaction ID: " + receipt.transactionID);
                Debug.Log("Purchase Token: " + receipt.purchaseToken);

                GoogleProduto googleProduto =
                    KawaiiAutoSave.Instance.kawaiiSaveFile.produtos.verificarProdutoNaListaGoogle(
                        receipt.transactionID);

                googleProduto.packageName = receipt.packageName;
                googleProduto.productID = receipt.productID;
                googleProduto.purchaseDate = receipt.purchaseDate.ToShortDateString();
                googleProduto.purchaseState = receipt.purchaseState.ToString();
                googleProduto.transactionID = receipt.transactionID;
                googleProduto.purchaseToken = receipt.purchaseToken;

                KawaiiAutoSave.Instance.kawaiiSaveFile.produtos.google.Add(googleProduto);
            }
        }
    }

    /// <summary>
    /// Ler recibo de compra da Apple
    /// </summary>
    void ReadAppleInAppPurchaseReceipt(String produto)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AppleInAppPurchaseReceipt receipt = InAppPurchasing.GetAppleIAPReceipt(produto);

            if (receipt != null)
            {
                Debug.Log("Product ID: " + receipt.productID);
                Debug.Log("Original Purchase Date: " + receipt.originalPurchaseDate.ToShortDateString());
                Debug.Log("Original Transaction ID: " + receipt.originalTransactionIdentifier);
                Debug.Log("Purchase Date: " + receipt.purchaseDate.ToShortDateString());
                Debug.Log("Transaction ID: " + receipt.transactionID);
                Debug.Log("Quantity: " + receipt.quantity);
                Debug.Log("Cancellation Date: " + receipt.cancellationDate.ToShortDateString());
                Debug.Log("Subscription Expiration Date: " + receipt.subscriptionExpirationDate.ToShortDateString());

                AppleProduto appleProduto =
                    KawaiiAutoSave.Instance.kawaiiSaveFile.produtos.verificarProdutoNalistaIOS(
                        receipt.transactionID);

                appleProduto.productId = receipt.productID;
                appleProduto.originalPurchaseDate = receipt.originalPurchaseDate.ToShortDateString();
                appleProduto.originalTransactionIdentifier = receipt.originalTransactionIdentifier;
                appleProduto.purchaseDate = receipt.purchaseDate.ToShortDateString();
                appleProduto.transactionID = receipt.transactionID;
                appleProduto.quantity = receipt.quantity;
                appleProduto.cancellationDate = receipt.cancellationDate.ToShortDateString();
                appleProduto.subscriptionExpirationDate = receipt.subscriptionExpirationDate.ToShortDateString();

                KawaiiAutoSave.Instance.kawaiiSaveFile.produtos.apple.Add(appleProduto);
            }
        }
    }

    /// <summary>
    /// Evento de SUCESSO na inicialização
    /// </summary>
    void PurchaseInitializaSucesfull()
    {
        Debug.Log("Componente de IAP Inicializado com Sucesso");

        //mandar os eventos que o IAP esta ativado agora (restart do GOOGLE)
        if (inicializacaoIap != null)
        {
            inicializacaoIap();
        }

        LojaController.Instance.Restart();
    }

    void PurchaseInitializaFail()
    {
        Debug.LogError("Componente de IAP Não foi Inicializado corretamente!!");
    }

    /// <summary>
    /// Evento de finalizacao de COMPRA
    /// </summary>
    /// <param name="product"></param>
    void PurchaseCompletedHandler(IAPProduct product)
    {
        StartCoroutine(waitFileSave(() =>
        {
            Debug.Log("Finalizando Compra de " + product.Name);

            //Verificar se existe alguma açao, caso contrario realize
            if (acaoPosCompra != null)
            {
                acaoPosCompra();
                acaoPosCompra = null;
            }
            else
            {
                Debug.Log(
                    "Regravando os Produtos Comprados. Provavelmente temos uma instalação de apk do zero no dispositivo... na scene" +
                    SceneManager.GetActiveScene().name);

                if (product.Name == "Remove Ads KDD")
                {
                    Debug.Log("Compra de remoção de Ads realizada, gravando no arquivo de save...");
                    KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos = true;
                    KawaiiAutoSave.Instance.Save();

                    LojaController.Instance.VerificarPacotes();
                }
            }
        }));
    }

    /// <summary>
    /// Polls every frame until the save file exists, then runs the callback once. It never runs the
    /// callback if the save file stays null.
    /// </summary>
    private IEnumerator waitFileSave(Action callback)
    {
        yield return new WaitUntil(() => KawaiiAutoSave.Instance.kawaiiSaveFile != null);

        callback();
    }

    /// <summary>
    /// Evento de FAIL na COMPRA
    /// </summary>
    /// <param name="product"></param>
    void PurchaseFailedHandler(IAPProduct product)
    {
        Debug.LogError("The purchase of product " + product.Name + " has failed.");
        _errorCompraProduto.SetActive(true);
    }

    /// <summary>
    /// Evento intercepta a compra da publicidade
    /// </summary>
    /// <param name="product"></param>
    void PromotionalPurchaseInterceptedHandler(IAPProduct product)
    {
        Debug.Log("Promotional purchase of product " + product.Name + " has been intercepted.");
        InAppPurchasing.ContinueApplePromotionalPurchases();
    }

    /// <summary>
    /// Recuperando as compras anteriores
    /// </summary>
    void restaurarCompras()
    {
        if (InAppPurchasing.IsInitialized())
        {
            InAppPurchasing.RestorePurchases();
        }
    }

    /// <summary>
    /// Evento de conclusão ao RESTAURAR as compras
    /// </summary>
    void RestoreCompletedHandler()
    {
        Debug.Log("All purchases have been restored successfully.");
        RestoreButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Evento de falha ao RESTAURAR as compras
    /// </summary>
    void RestoreFailedHandler()
    {
        Debug.Log("The purchase restoration has failed.");
    }

    #endregion

    #region SAVE GAME IOS, ANDROID E SERVIÇO GPGS

    /// <summary>
    /// The two modes are exclusive. With RecuperarArquivoSave false, every KawaiiAutoSave save is
    /// mirrored to the cloud; with it true, only the startup cloud load runs and no save
    /// subscription is made.
    /// </summary>
    void StartSaveGame()
    {
        if (!RecuperarArquivoSave)
        {
            KawaiiAutoSave.SaveEvent -= _EventoSalvarGame;
            KawaiiAutoSave.SaveEvent += _EventoSalvarGame;
        }
        else
        {
            corotinaStartSave = StartSaveGameRotina();
            StartCoroutine(corotinaStartSave);
        }
    }

    /// <summary>
    /// Order matters: it waits for login, opens the cloud save and waits for the open to finish,
    /// reads it into the local save path, waits for the read, and only then loads "main". Example
    /// path: persistentDataPath + "/" + Identifier. If savePath matches neither case, filePath
    /// stays empty.
    /// </summary>
    IEnumerator StartSaveGameRotina()
    {
        //Aguarda a inicializacao do lib
        yield return new WaitUntil(GameServices.IsInitialized);

        //Realiza a criação do arquivo
        GameServiceSave save = new GameServiceSave(); //Cria um novo arquivo

        save.OpenSavedGame(KawaiiAutoSave.Instance.Identifier); //Abri um arquivo ja salvo na nuvem

        yield return new WaitWhile(() => save.executandoOperacaoAbrirArquivo);

        //Escrever no Arquivo
        //Criar o path do arquivo
        string filePath = string.Empty;

        switch (KawaiiAutoSave.Instance.savePath)
        {
            case SaveGamePath.PersistentDataPath:
                filePath = string.Format("{0}/{1}", Application.persistentDataPath,
                    KawaiiAutoSave.Instance.Identifier);
                break;
            case SaveGamePath.DataPath:
            {
                filePath = string.Format("{0}/{1}", Application.dataPath, KawaiiAutoSave.Instance.Identifier);
                break;
            }
        }

        //Aqui ele preenche o savedGame com o arquivo do filePath
        save.ReadSavedGame(GameServiceSave.mySavedGame, filePath);

        yield return new WaitWhile(() => save.executandoOperacaoLendoArquivo);

        //Ir para a Scene Main
        SceneManager.LoadScene("main");
    }

    /// <summary>
    /// Evento que salva o game com o game service
    /// </summary>
    void _EventoSalvarGame()
    {
        if (GameServices.IsInitialized())
        {
            if (corotinaSave == null)
            {
                Debug.Log("Realizando Procedimento de Save");
                corotinaSave = SaveGameRotina();
                StartCoroutine(corotinaSave);
            }
            else
            {
                Debug.LogWarning("Esta sendo feito um procedimento de save...");
            }
        }
    }

    /// <summary>
    /// Rotina de gerenciamento de save no game service
    /// </summary>
    /// <returns></returns>
    IEnumerator SaveGameRotina()
    {
        GameServiceSave save = new GameServiceSave();

        yield return new WaitWhile(() => save.executandoOperacaoEscrevendoArquivo);

        //Escrever no Arquivo
        //Criar o path do arquivo
        string filePath = string.Empty;

        switch (KawaiiAutoSave.Instance.savePath)
        {
            case SaveGamePath.PersistentDataPath:
                filePath = string.Format("{0}/{1}", Application.persistentDataPath,
                    KawaiiAutoSave.Instance.Identifier);
                break;
            case SaveGamePath.DataPath:
            {
                filePath = string.Format("{0}/{1}", Application.dataPath, KawaiiAutoSave.Instance.Identifier);
                break;
            }
        }

        //Reabrir o Arquivo Para Reescrever
        yield return new WaitWhile(() => save.executandoOperacaoAbrirArquivo);

        save.OpenSavedGame(KawaiiAutoSave.Instance.Identifier); //Abre um arquivo ja salvo na nuvem
        yield return new WaitWhile(() => save.executandoOperacaoAbrirArquivo);

        save.WriteSavedGame(GameServiceSave.mySavedGame, filePath);

        yield return new WaitWhile(() => save.executandoOperacaoEscrevendoArquivo);

        Debug.Log("Arquivo Escrito com Sucesso");

        //Reabrir o Arquivo
        yield return new WaitWhile(() => save.executandoOperacaoAbrirArquivo);

        save.OpenSavedGame(KawaiiAutoSave.Instance.Identifier); //Abri um arquivo ja salvo na nuvem
        yield return new WaitWhile(() => save.executandoOperacaoAbrirArquivo);

        Debug.Log("Arquivo Reaberto");

        //Encerra a corotina
        corotinaSave = null;
    }

    /// <summary>
    /// Shows the platform saved-game picker with at most 5 entries. The selection or the error is
    /// only logged; nothing is loaded from it here.
    /// </summary>
    public void ShowGPGSSavedGameUI()
    {
        // You can set maxDisplayedSavedGames to tell the system the maximum number of
        // saved-game options it should all display at one time in the save selection GUI.
        GameServices.SavedGames.ShowSelectSavedGameUI("Select Saved Game", 5, true, true,
            (game, error) =>
            {
                if (string.IsNullOrEmpty(error))
                {
                    Debug.Log("You selected saved game: " + game.Name);
                }
                else
                {
                    Debug.Log(error);
                }
            });
    }

    #endregion

    /// <summary>
    /// Buttons are wired only when assigned. If the user is already signed in, the main scene loads
    /// at once; otherwise the login callbacks decide what happens next.
    /// </summary>
    private void StartEasy()
    {
        if (!RealizarLoginPlataforma)
            return;

        if (_RelogButton != null)
            _RelogButton.onClick.AddListener(Relogar);

        if (_NoRelogButton != null)
            _NoRelogButton.onClick.AddListener(NaoRelogar);

        //Verifica se ja esta logado
        if (GameServices.IsInitialized())
        {
            SceneManager.LoadScene("main");
        }
    }

    void Relogar()
    {
    }

    /// <summary>
    /// Drops the cloud-save subscription, so play continues with the local save only, and then
    /// opens the main scene.
    /// </summary>
    void NaoRelogar()
    {
        KawaiiAutoSave.SaveEvent -= _EventoSalvarGame;
        SceneManager.LoadScene("main");
    }

    /// <summary>
    /// Ao Logar com sucesso
    /// </summary>
    void OnUserLoginSucceeded()
    {
        Debug.Log("User logged in successfully.");

        Logado = true;
        FinalizouOperacao = true;

        //Verificar qual sera a operação, caso seja nula a variavel seria nula
        if (acaoLogado != null)
        {
            acaoLogado();
        }

        acaoLogado = null;
        acaoNaoLogado = null;
    }

    /// <summary>
    /// Ao logar com falha
    /// </summary>
    void OnUserLoginFailed()
    {
        Logado = false;
        FinalizouOperacao = true;

        AlertNotLogged.SetActive(true);

        Debug.Log("User login failed. Nao logado!!");
        GameServices.SignOut();

        if (corotinaStartSave != null)
        {
            StopCoroutine(corotinaStartSave);
        }

        if (acaoNaoLogado != null && AlertNotLogged != null)
        {
            acaoNaoLogado();
        }
    }

    #endregion

    #region Gets and Sets

    /// <summary>
    /// Plain accessors over serialized fields that the inspector shows as read-only; the login
    /// callbacks are the only writers in this class.
    /// </summary>
    public bool Logado
    {
        get { return logado; }
        set { logado = value; }
    }

    public bool FinalizouOperacao
    {
        get { return finalizouOperacao; }
        set { finalizouOperacao = value; }
    }

    #endregion
}
