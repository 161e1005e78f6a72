/*
 * Spawn point that places pooled enemies at its transform while a match is running. Every frame it
 * advances a timer that swaps to a random WaveSetting, unless a custom fan-attack or intensity
 * setting is active. It spawns one enemy when the cooldown flag is clear, plus a random extra
 * batch by chance. posicionarInimigo wires factories and controllers into each enemy and sets its
 * speed, position and facing. Some enemies are tracked so that their death triggers one
 * replacement. EnemyFactory, Produtora, EnemyController, ComboController, Parent and
 * ConfigEnemyController are injected through the accessors and must be set before spawning.
 */
using System.Collections.Generic;
using UnityEngine;
using Quametra;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.inimigo.Factory;
using System.Linq;
using System;

public class SpawnerEnemy : Quametra.QuametraBehaviour
{
    [Header("Probabilidade Criar Inimigos Extras")]
    [Range(0,10)]
    public int probabilidade;
    [Range(1, 5)]
    public int quantidadeExtraSpawn;
    /// <summary>
    /// Set after each spawn and cleared by an Invoke after a random delay, which gates spawns to
    /// one per delay.
    /// </summary>
    private bool criouInimigo = false;

    [Header("Cor do Gizmo")]
    public Color gizmoColor = Color.red;
    [Header("Facilitador de Inicio de Partida")]
    [Tooltip("Uma quantidade de inimigos para vir com velocidade minima inicialmente")]
    [SerializeField] private int _inimigosFaceis = 3;

    [Header("Controle das waves settings")]
    [Tooltip("A lista de settings que existem para este ponto")]
    public List<WaveSetting> totalWavesSettings;
    [SerializeField]
    private WaveSetting waveSettingAtual;
    [SerializeField]
    private float timeChangeWaveSettings = 0.0f;

    [Header("Leitura das WaveSettings a partir de csv")]
    [SerializeField]
    private string prePath = "Assets/csv/wavesetting.csv";

    [Header("Local para armazenar o prefab")]
    public string pathPrefab = "Assets/Prefabs/Resources/recursos/";

    private Quametra.kawaiideathudesu.inimigo.Factory.AbstractFactory _enemyFactory;
    private Quametra.kawaiideathudesu.inimigo.Factory.FactoryProduce _produtora;
    private IAudioController _audioController;
    private IComboController _comboController;
    private EnemyController _enemyController;
    private PlanoClicavel _plano;
    /// <summary>
    /// Set once an ability is in use and cleared 2 seconds after it ends, so spawning pauses for
    /// the whole ability plus that delay.
    /// </summary>
    private bool _esperarAcabarHabilidade = false;
    private bool _cutomSettingFanAttack = false;
    private bool _customSettingIntensity = false;
    private Quametra.StructConfigEnemyController _configEnemyController;
    /// <summary>
    /// Enemies whose death spawns one replacement; the list is created on the first placement.
    /// </summary>
    private List<AcaoInimigo> trackSpawnerNewFa;
    private Transform _parent;

    public override void Start()
    {
        base.Start();
        // A wave setting is picked before the first spawn, so WaveSettingAtual is set once Update
        // starts spawning; a fan-attack setting handed over before Start is kept.
        if (!CustomSettingFanAttack)
            WaveSettingAtual = randomizarWaveSetting(totalWavesSettings);
    }


    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// The ability check runs before the match-state return, so an ability that starts while paused
    /// still blocks spawning afterwards.
    /// </summary>
    private void Update()
    {
        if (usarHabilidade && _esperarAcabarHabilidade == false)
        {
            _esperarAcabarHabilidade = true;
        }
        if (partidaAcabou || partidaComecou == false || partidaPausada)
            return;

        if ((CustomSettingFanAttack == false && CustomSettingIntensity == false))
        {
             contadorTimeWaveSetting();
        }
        spawInimigo();
    }

    /// <summary>
    /// Once the time in the current setting reaches its TempoWaveSetting, a new random setting,
    /// which may be the same one, is chosen and the timer restarts.
    /// </summary>
    private void contadorTimeWaveSetting()
    {
        timeChangeWaveSettings += Time.deltaTime;
        if (timeChangeWaveSettings >= WaveSettingAtual.TempoWaveSetting)
        {
            randomizarWaveSetting(totalWavesSettings);
            timeChangeWaveSettings = 0.0f;
        }
    }

    private void permitirCriacaoInimigoNovemente()
    {
        criouInimigo = false;
    }
    private void finalizarEsperarAcabarHabilidade()
    {
        _esperarAcabarHabilidade = false;
    }
    /// <summary>
    /// The next spawn waits a random time between TempoMinimo and TempoMaximo of the current wave.
    /// The extra count uses the integer Random.Range, whose upper bound is exclusive:
    /// quantidadeExtraSpawn 4 gives 1 to 3 extras.
    /// </summary>
    private void spawInimigo()
    {
        if (usarHabilidade || _esperarAcabarHabilidade || criouInimigo || EnemyFactory == null)
            return;

        posicionarInimigo(EnemyFactory.getInimigo().getInimigoInstancia(), transform);

        criouInimigo = true;
        EnemyController.adicionarTotalInimigos(1);

        Invoke("permitirCriacaoInimigoNovemente", UnityEngine.Random.Range(WaveSettingAtual.TempoMinimo, WaveSettingAtual.TempoMaximo));
        if (Quametra.QuametraRandom<int>.Chance(probabilidade, 10))
        {
            int spawnsExtras = UnityEngine.Random.Range(1, quantidadeExtraSpawn);
            EnemyController.adicionarTotalInimigos(spawnsExtras);
            for(int i = spawnsExtras; i > 0; i--)
            {
                posicionarInimigo(EnemyFactory.getInimigo().getInimigoInstancia(), transform);
            }
        }
    }


    /// <summary>
    /// The speed for INFINITE mode is a random value between MinimoVelocidade and MaximoVelocidade,
    /// both raised by EnemyController.Modificador. In other modes the base is the minimum times the
    /// wave's ModificadorVelocidade, capped at the maximum, and the speed is random from base to
    /// maximum. With min 2, max 5 and modifier 1.5 the range is 3 to 5; modifier 3 caps the base at
    /// 5.
    /// </summary>
    private void posicionarInimigo(GameObject inimigo, Transform ponto)
    {
        AcaoInimigo inimigoScript = inimigo.GetComponent<AcaoInimigo>();

        inimigoScript.CriadorFantasmas = Produtora.recuperarFabrica(Quametra.kawaiideathudesu.inimigo.Factory.TipoFactoryEnum.fantasmas).getFantasma();
        inimigoScript.CriadorEfeitos = Produtora.recuperarFabrica(Quametra.kawaiideathudesu.inimigo.Factory.TipoFactoryEnum.efeitos).getEffect();
        inimigoScript.ControladorCombo = ComboController;
        inimigoScript.EnemySpawnerController = this;
        var velocidadeFinal = 0.0f;

        // Runs before the speed and position are set, so values left from a previous use of a
        // pooled enemy are replaced.
        inimigoScript.reset(true);

        if (EnemyController._enemyType == TipoModoShow.INFINITE)
        {
            var velocidadeMin = inimigoScript.MinimoVelocidade + EnemyController.Modificador;
            var velocidadeMax = inimigoScript.MaximoVelocidade + EnemyController.Modificador;
            velocidadeFinal = UnityEngine.Random.Range(velocidadeMin, velocidadeMax);
        } else
        {
            inimigoScript.Velocidade = inimigoScript.MinimoVelocidade * WaveSettingAtual.ModificadorVelocidade;
            if (inimigoScript.Velocidade > inimigoScript.MaximoVelocidade)
            {
                inimigoScript.Velocidade = inimigoScript.MaximoVelocidade;
            }
            velocidadeFinal = UnityEngine.Random.Range(inimigoScript.Velocidade, inimigoScript.MaximoVelocidade);

        }
        if (_inimigosFaceis > 0)
        {
            _inimigosFaceis--;
            velocidadeFinal = UnityEngine.Random.Range(inimigoScript.MinimoVelocidade, inimigoScript.MinimoVelocidade*2.0f);
        }

        inimigoScript.definirVelocidadeAnimacao(velocidadeFinal);
        inimigoScript.definirVelocidadeMovimento(velocidadeFinal);
        inimigoScript.definirPosicao(ponto.position, Parent);
        // Faces by which side of its parent the spawn point sits, so the point needs a parent
        // transform.
        inimigoScript.definirDirecaoInimigo(ponto.position.x > ponto.parent.position.x);
        if (trackSpawnerNewFa == null)
        {
            trackSpawnerNewFa = new List<AcaoInimigo>();
        }
        // Rolls once per placement with ConfigEnemyController.probabilidade out of 100; a tracked
        // enemy is later replaced once by InimigoMorreu.
        if (QuametraRandom<float>.Chance(ConfigEnemyController.probabilidade, 100))
        {
            trackSpawnerNewFa.Add(inimigoScript);
        }

    }

    public WaveSetting randomizarWaveSetting(List<WaveSetting> settings)
    {
        WaveSettingAtual = QuametraRandom<WaveSetting>.Choice(settings);
        return WaveSettingAtual;
    }

    /// <summary>
    /// The replacement goes through posicionarInimigo, so it can itself be tracked again. When
    /// TimeInMatch is 0 or less, the enemy stays in the list and nothing spawns.
    /// </summary>
    public void InimigoMorreu(AcaoInimigo inimigo)
    {
        if (trackSpawnerNewFa.Contains(inimigo))
        {
            if (EnemyController.TimeInMatch <= 0.0f)
            {
                return;
            }
            trackSpawnerNewFa.Remove(inimigo);
            posicionarInimigo(EnemyFactory.getInimigo().getInimigoInstancia(), transform);
            EnemyController.adicionarTotalInimigos(1);
            Debug.Log("Spawn de um novo fã a partir da morte");
        }
    }

    /// <summary>
    /// Only the ability ending schedules the wait flag to clear; Update sets the flag when an
    /// ability is in use.
    /// </summary>
    protected override void ativarHabilidade(bool status)
    {
        base.ativarHabilidade(status);
        if (!status)
        {
            Invoke("finalizarEsperarAcabarHabilidade", 2.0f);
        }
    }

    #region acessores
    public Quametra.kawaiideathudesu.inimigo.Factory.AbstractFactory EnemyFactory { get => _enemyFactory; set => _enemyFactory = value; }
    public Quametra.kawaiideathudesu.inimigo.Factory.FactoryProduce Produtora { get => _produtora; set => _produtora = value; }
    public IAudioController AudioController { get => _audioController; set => _audioController = value; }
    public IComboController ComboController { get => _comboController; set => _comboController = value; }
    public EnemyController EnemyController { get => _enemyController; set => _enemyController = value; }

    public PlanoClicavel Plano { get => _plano; set => _plano = value; }
    public WaveSetting WaveSettingAtual { get => waveSettingAtual; set => waveSettingAtual = value; }
    public bool CustomSettingFanAttack { get => _cutomSettingFanAttack; set => _cutomSettingFanAttack = value; }
    public bool CustomSettingIntensity { get => _customSettingIntensity; set => _customSettingIntensity = value; }
    public Quametra.StructConfigEnemyController ConfigEnemyController { get => _configEnemyController; set => _configEnemyController = value; }
    public Transform Parent { get => _parent; set => _parent = value; }
    #endregion
}
