/*
 * Drives enemy spawning for a match. Start gathers the audio, combo and factory dependencies.
 * Initialize switches every spawn point off, copies timings and wave settings from the
 * ShowSettingScriptable into scene objects, and schedules iniciarPontos after esperarParaIniciar
 * seconds. iniciarPontos wires the spawn points for the current difficulty and sets
 * _iniciouPontos, which lets Update run. In INFINITE mode the clock counts up and raises speed and
 * difficulty tier over time; in other modes it counts down, adds intensity clones during a time
 * window, and broadcasts "acabouWaves" once time is out and the factory has no live enemy.
 * FAN_ATTACK mode also rotates a special wave setting among the active spawners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Quametra.kawaiideathudesu.inimigo.Factory;

namespace Quametra.kawaiideathudesu.inimigo
{

    public class EnemyController : QuametraBehaviour
    {
        /// <summary>
        /// Static match settings shared across instances; _enemyLevel starts at Hard unless
        /// something sets it before iniciarPontos runs.
        /// </summary>
        public static int _numeroFase = 0;
        public static Fase _fase;

        public static DificuldadeShow _enemyLevel = DificuldadeShow.Hard;
        public static TipoModoShow _enemyType;
        public static StructConfigEnemyController _enemyStructConfig;
        /// <summary>
        /// Set to the most recently awakened controller.
        /// </summary>
        public static EnemyController Instance = null;

        private AbstractFactory _enemyFactory;
        private FactoryProduce _produtora;
        private IAudioController _audioController;
        private IComboController _comboController;
        private Transform _parentFans;

        [Header("Insira o Scriptable Object da Fase")]
        [SerializeField]
        private ShowSettingScriptable showScriptable;

        [Space(20)]
        [Header("Pontos para Criar os Inimigos")]
        [ReadOnly]
        public List<Transform> pontoSpaws_Easy;
        [ReadOnly]
        public List<Transform> pontoSpaws_Medium;
        [ReadOnly]
        public List<Transform> pontoSpaws_Hard;


        [Header("Spawnadores atualmente ativos")]
        [ReadOnly]
        [SerializeField]
        private List<SpawnerEnemy> _spawnadoresAtivos;

        [Tooltip("No caso de especificação de tempo de Intensity, vamos clonar os Spawn ativos, para não mexer em sua configuração e adicionar esse novos durante um certo tempo, apenas para causarmos uma pressão a mais na partida. Ver como funcionar a configuração desta caracteristica, dentro da classe")]
        [ReadOnly]
        [SerializeField]
        private List<SpawnerEnemy> _clones_spawnadoresAtivos;

        /// <summary>
        /// Set the first time the intensity window is entered and never cleared, so cloning happens
        /// at most once per controller.
        /// </summary>
        [ReadOnly]
        [SerializeField]
        private bool _clonados = false;

        [Space(20)]
        [Header("Visualização do Total de Inimigos ja Spawnados")]
        [ReadOnly]
        [SerializeField]
        private int totalInimigosWaves = 0;

        /// <summary>
        /// Seconds since the last speed step and the last difficulty step in INFINITE mode; each is
        /// reset to zero when its threshold is passed.
        /// </summary>
        private float _timeUpSpeed = 0f;
        private float _timeUpDificuldade = 0f;
        private float _Modificador = 0f;

        /// <summary>
        /// Stays false until iniciarPontos runs, which keeps Update idle during the start delay.
        /// </summary>
        private bool _iniciouPontos = false;

        [Space(20)]
        [Header("Objetos de Configuração WaveSettings")]
        [ReadOnly]
        [SerializeField]
        private WaveSetting _setting_fanAttack;
        [ReadOnly]
        [SerializeField]
        private WaveSetting _setting_IntensityAttack;



        [Tooltip("Tempo de espera antes de iniciar o spawn dos fãs")]
        [ReadOnly]
        public float esperarParaIniciar = 5.0f;
        [Tooltip("Quantidade de tempo para finalizar fase em segundos. Ex: 240 seg = 2 minutos")]
        [ReadOnly]
        [SerializeField]
        private float timeInMatch = 60.0f;

        [Space(20)]
        [Header("Configuração de Velocidade e Progresso no Modo Infinito")]
        [ReadOnly]
        public float ModificadorVelocidade = 1.2f;
        [ReadOnly]
        public float TempoParaAumentarVelocidade = 10f;
        [ReadOnly]
        public float TempoAumentarDificuldade = 60;


        void Awake()
        {
            Instance = this;
        }

        override public void Start()
        {
            base.Start();
            // Both controllers are searched among the children of this object's parent, so a
            // parent must exist.
            _audioController = transform.parent.GetComponentInChildren<IAudioController>();
            _comboController = transform.parent.GetComponentInChildren<IComboController>();
            _produtora = GetComponent<FactoryProduce>();
            _enemyFactory = _produtora.recuperarFabrica(TipoFactoryEnum.inimigos);
        }

        override public void Initialize()
        {
            base.Initialize();
            // Every point stays off until iniciarPontos runs after the start delay.
            AtivarDesativarPontos(pontoSpaws_Easy, false);
            AtivarDesativarPontos(pontoSpaws_Medium, false);
            AtivarDesativarPontos(pontoSpaws_Hard, false);
           
            // Must run before the INFINITE reset and the Invoke below, because it overwrites
            // timeInMatch and esperarParaIniciar.
            RecuperarSettingsWaveScriptable();

            if (_enemyType == TipoModoShow.INFINITE)
            {
                // In INFINITE mode the clock measures elapsed time from zero, and Modificador
                // starts at one step of ModificadorVelocidade.
                TimeInMatch = 0f;
                Modificador = ModificadorVelocidade;
            }
            // Given to every spawner as its Parent in preencherPontos.
            _parentFans = new GameObject("parent-fans[FANS]").transform;
            _parentFans.position = Vector3.zero;
            
            
            // Invoked by method name, so renaming iniciarPontos would break the start without a
            // compile error.
            Invoke("iniciarPontos", esperarParaIniciar);
        }

        void Update()
        {
            if (!_iniciouPontos || partidaAcabou || !partidaComecou || partidaPausada)
                return;
            if (_enemyType == TipoModoShow.INFINITE)
            {
                //Atualizar Velocidade no Modo Infinito
                progressoInfinityMode();

            }
            else
            {
                // Runs before the countdown, so the intensity window is compared with the
                // remaining time: with begin 20 and finish 40, the clones are active while 40 down
                // to 20 seconds remain.
                verificarTempoIntensity();
                //parar jogo na hora marcada 
                verificarTerminouTodasWaves();



            }
            

        }

        private void verificarTerminouTodasWaves()
        {
            if (TimeInMatch > 0f)
            {
                TimeInMatch -= Time.deltaTime;
                return;
            }

            // Once time is out, every point is switched off on each frame, so no new wave starts
            // while the remaining enemies are cleared.
            AtivarDesativarPontos(pontoSpaws_Easy, false);
            AtivarDesativarPontos(pontoSpaws_Medium, false);
            AtivarDesativarPontos(pontoSpaws_Hard, false);


            // The broadcast is sent on each frame in which the factory reports no active instance.
            if (!((FactoryInimigos)_enemyFactory).verificarInstanciaAtiva())
                Messenger.Broadcast("acabouWaves", totalInimigosWaves);
        }

        private void progressoInfinityMode()
        {
            TimeInMatch += Time.deltaTime;
            _timeUpSpeed += Time.deltaTime;
            _timeUpDificuldade += Time.deltaTime;

            //Aumento de Velocidade Geral
            if (_timeUpSpeed > TempoParaAumentarVelocidade)
            {
                // Speed grows geometrically: with ModificadorVelocidade 1.2 and a 10-second step,
                // Modificador is 1.2 at the start, 1.44 just after 10 s and 1.728 just after 20 s.
                _timeUpSpeed = 0;
               Modificador *= ModificadorVelocidade;

            }

            //Aumento de Dificuldade
            if (_timeUpDificuldade > TempoAumentarDificuldade && _enemyLevel != DificuldadeShow.Hard)
            {
                // Moves up one tier each TempoAumentarDificuldade seconds, Easy to Medium to Hard,
                // switching on the new tier's points; once Hard is reached, nothing more changes.
                _timeUpDificuldade = 0;
                if (_enemyLevel == DificuldadeShow.Easy)
                {
                    _enemyLevel = DificuldadeShow.Medium;
                    // Ativar Pontos Medium
                    AtivarDesativarPontos(pontoSpaws_Medium, true);
                }
                else if (_enemyLevel == DificuldadeShow.Medium)
                {
                    _enemyLevel = DificuldadeShow.Hard;
                    // Ativar Pontos Hard
                    AtivarDesativarPontos(pontoSpaws_Hard, true);

                }
            }
        }
        
        /// <summary>
        /// Adds temporary extra spawners during the configured intensity window in timed modes; a
        /// begin or finish of zero turns this off.
        /// </summary>
        private void verificarTempoIntensity()
        {
            //Condicao de tempo para não realizar a opeacao e custar 
            if (_enemyStructConfig.timeIntensityBegin == 0 || _enemyStructConfig.timeIntensityFinish == 0)
                return;



            // On entering the window, each active spawner is cloned under the same parent, flagged
            // with CustomSettingFanAttack and given the intensity WaveSetting.
            if (!_clonados && verificarSeEstaNoTempoIntensity())
            {
                _clonados = true;
                _clones_spawnadoresAtivos = new List<SpawnerEnemy>();

                List<Transform> _pontosRecuperados = new List<Transform>();

                int j = 0;
                foreach(SpawnerEnemy spawner in _spawnadoresAtivos)
                {
                    SpawnerEnemy clone = Instantiate(spawner, spawner.transform.parent);
                    _clones_spawnadoresAtivos.Add(clone);

                    //Customizar Clone na Hora de Criação
                    _clones_spawnadoresAtivos[j].CustomSettingFanAttack = true;
                    _clones_spawnadoresAtivos[j].WaveSettingAtual = _setting_IntensityAttack;
                    _pontosRecuperados.Add(clone.transform);

                    j++;
                }


                // With inserir false, the clones are switched on and wired but not added to
                // _spawnadoresAtivos.
                preencherPontos(_pontosRecuperados, false);

            }
            else if (_clonados && !verificarSeEstaNoTempoIntensity() && _clones_spawnadoresAtivos.Count>0)
            {
                // On leaving the window, the clones are deactivated and the list is emptied;
                // _clonados stays true, so the window is not used again.
                foreach(SpawnerEnemy spawner in _clones_spawnadoresAtivos)
                    spawner.gameObject.SetActive(false);


                _clones_spawnadoresAtivos = new List<SpawnerEnemy>();
            }

        }

        /// <summary>
        /// Inclusive at both ends and measured against TimeInMatch in its current counting
        /// direction.
        /// </summary>
        private bool verificarSeEstaNoTempoIntensity()
        {
            return TimeInMatch >= _enemyStructConfig.timeIntensityBegin &&
                TimeInMatch <= _enemyStructConfig.timeIntensityFinish;
        }

        /// <summary>
        /// Starts fan_numero_thread independent rotation loops; each round releases the spawner it
        /// gave the fan-attack setting to.
        /// </summary>
        private void iniciarFanAttack()
        {

            //Instanciar quantidade de threads

            for (int i = 0; i < _enemyStructConfig.fanAttack_numero_thread; i++)
            {
                // Rebuilt on each iteration: the coroutine started below runs synchronously up to
                // its first yield and flags its spawner, so later iterations skip spawners that
                // already hold the fan-attack setting.
                List<SpawnerEnemy> _spawners = new List<SpawnerEnemy>();

                foreach (SpawnerEnemy _spawner in _spawnadoresAtivos)
                {
                    if (!_spawner.CustomSettingFanAttack)
                        _spawners.Add(_spawner);
                }
                // The chosen spawner is passed as the previous one, so it is first given a random
                // regular setting before the loop picks its own spawner.
                StartCoroutine(realizarTrocaSettingFanAttack(QuametraRandom<SpawnerEnemy>.Choice(_spawners)));
            }

        }

        /// <summary>
        /// Restores the previous spawner to a random regular setting, gives a random active one the
        /// fan-attack setting, waits its duration and recurses with that one while time remains.
        /// </summary>
        private IEnumerator realizarTrocaSettingFanAttack(SpawnerEnemy _spawner_anterior)
        {

            if(_spawner_anterior!=null)
            {
                _spawner_anterior.CustomSettingFanAttack = false;
                _spawner_anterior.randomizarWaveSetting(_spawner_anterior.totalWavesSettings);
            }
           
            
            // Picks from all active spawners with no filter, so two loops can land on the same
            // spawner.
            SpawnerEnemy _spawner = QuametraRandom<SpawnerEnemy>.Choice(_spawnadoresAtivos);

            _spawner.CustomSettingFanAttack = true;
            _spawner.WaveSettingAtual = _setting_fanAttack;

            //Esperar o tempo de duração da WaveSetting criada. Após esse intervalo, randomiza uma nova configuração

            yield return new WaitForSeconds(_setting_fanAttack.TempoWaveSetting);

            // Each round starts a new coroutine and lets the current one end; the rotation
            // continues only while TimeInMatch is above zero.
            if (TimeInMatch > 0f)
                StartCoroutine(realizarTrocaSettingFanAttack(_spawner));

        }

        private void iniciarPontos()
        {
            // Tiers add up: Medium wires the Easy and Medium points, and Hard wires all three.
            _spawnadoresAtivos = new List<SpawnerEnemy>();

            //Iniciar Pontos com Configuração Correta
            if (_enemyLevel == DificuldadeShow.Easy)
                preencherPontos(pontoSpaws_Easy, true);
            else if (_enemyLevel == DificuldadeShow.Medium)
            {
                preencherPontos(pontoSpaws_Easy, true);
                preencherPontos(pontoSpaws_Medium, true);
            }
            else if (_enemyLevel == DificuldadeShow.Hard)
            {
                preencherPontos(pontoSpaws_Easy, true);
                preencherPontos(pontoSpaws_Medium, true);
                preencherPontos(pontoSpaws_Hard, true);
            }

            if (_enemyType == TipoModoShow.FAN_ATTACK)
            {
                //iniciar troca de setting random
                iniciarFanAttack();
            }

            // Spawners receive the struct config only when this option is set.
            if (_enemyStructConfig.spawnaFaAposMorteFa)
            {
                foreach (SpawnerEnemy spawner in _spawnadoresAtivos)
                {
                    spawner.GetComponent<SpawnerEnemy>().ConfigEnemyController = _enemyStructConfig;
                }
            }


            // From here on, Update runs the match logic.
            _iniciouPontos = true;

            // INFINITE mode keeps every tier wired at the starting level but leaves only the Easy
            // points on; progressoInfinityMode switches the others on later.
            if (_enemyType == TipoModoShow.INFINITE)
            {
                //Desativar Pontos Medium
                AtivarDesativarPontos(pontoSpaws_Medium, false);
                //Desativar Pontos Hard
                AtivarDesativarPontos(pontoSpaws_Hard, false);
                //Pontos Easy Ativados
                _enemyLevel = DificuldadeShow.Easy;
            }
        }

        /// <summary>
        /// Switches each point on and injects the shared dependencies into its SpawnerEnemy, which
        /// every point must have; inserir decides whether the spawner joins _spawnadoresAtivos.
        /// </summary>
        private void preencherPontos(List<Transform> pontos, bool inserir)
        {
            for (int i = 0; i < pontos.Count; i++)
            {
                pontos[i].gameObject.SetActive(true);
                SpawnerEnemy _spawner = pontos[i].GetComponent<SpawnerEnemy>();
                _spawner.AudioController = _audioController;
                _spawner.ComboController = _comboController;
                _spawner.Produtora = _produtora;
                _spawner.EnemyFactory = _enemyFactory;
                _spawner.EnemyController = this;
                _spawner.Parent = _parentFans;

                if (inserir)
                    _spawnadoresAtivos.Add(_spawner);



            }
        }

        private void AtivarDesativarPontos(List<Transform> pontos, bool status)
        {
            for (int i = 0; i < pontos.Count; i++)
            {
                pontos[i].gameObject.SetActive(status);
            }
        }

        private void RecuperarSettingsWaveScriptable()
        {
           
            esperarParaIniciar = showScriptable.TempoEsperarIniciarPartida;
            timeInMatch = showScriptable.TempoNaPartida;

            ControladorUI _ui = transform.parent.GetComponentInChildren<ControladorUI>();
            // The bar covers the start delay plus the match time, for example 5 + 60 = 65 seconds,
            // and grows by Time.deltaTime each time the UI raises the event.
            _ui.barraProgressao.maxValue = timeInMatch + esperarParaIniciar;
            _ui.barraProgressao.value = 0;
            _ui.eventoUpdateBarraProgressao += () =>
            {
                _ui.barraProgressao.value += Time.deltaTime;
            };

            //Recuperar configuração dos modos infinito e fanAttack 
            ModificadorVelocidade = showScriptable.infinito.ModificadorVelocidade;
            TempoParaAumentarVelocidade = showScriptable.infinito.TempoParaAumentarVelocidade;
            TempoAumentarDificuldade = showScriptable.infinito.TempoParaAumentarDificuldade;
            // The fan-attack and intensity WaveSetting components are single shared objects,
            // changed in place for every spawner that uses them.
            _setting_fanAttack.TempoMinimo = showScriptable.fanAttack.tempoMinimo;
            _setting_fanAttack.TempoMaximo = showScriptable.fanAttack.tempoMaximo;
            _setting_fanAttack.ModificadorVelocidade = showScriptable.fanAttack.modificadorVelocidade;
            _setting_fanAttack.TempoWaveSetting = showScriptable.fanAttack.tempoWaveSetting;

            //Configuração de intensidade da partida
            _setting_IntensityAttack.TempoMinimo = showScriptable.fanIntensity.tempoMinimo;
            _setting_IntensityAttack.TempoMaximo = showScriptable.fanIntensity.tempoMaximo;
            _setting_IntensityAttack.ModificadorVelocidade = showScriptable.fanIntensity.modificadorVelocidade;
            _setting_IntensityAttack.TempoWaveSetting = showScriptable.fanIntensity.tempoWaveSetting;

            //Recuperar Waves por nivel e colocar em seus respectivos pontos
            //logo abaixo de seus pullers de configuração

            foreach (ShowSetting setting in showScriptable.waveSettings)
            {
                // For each point of the matching tier, child i receives waves[i], so every child
                // needs a WaveSetting and the list needs at least as many wave entries as the
                // point has children; a later ShowSetting of the same level overwrites an earlier
                // one.
                if (setting.level == DificuldadeShow.Easy)
                {
                    //spawnar os pontos dele Easy
                    foreach (Transform t in pontoSpaws_Easy)
                    {
                        for (int i = 0; i < t.childCount; i++)
                        {
                            WaveSetting _setting = t.GetChild(i).GetComponent<WaveSetting>();
                            _setting.TempoMinimo = setting.waves[i].tempoMinimo;
                            _setting.TempoMaximo = setting.waves[i].tempoMaximo;
                            _setting.ModificadorVelocidade = setting.waves[i].modificadorVelocidade;
                            _setting.TempoWaveSetting = setting.waves[i].tempoWaveSetting;
                        }
                    }
                }

                if (setting.level == DificuldadeShow.Medium)
                {
                    //spawnar os pontos  Medium
                    foreach (Transform t in pontoSpaws_Medium)
                    {
                        for (int i = 0; i < t.childCount; i++)
                        {
                            WaveSetting _setting = t.GetChild(i).GetComponent<WaveSetting>();
                            _setting.TempoMinimo = setting.waves[i].tempoMinimo;
                            _setting.TempoMaximo = setting.waves[i].tempoMaximo;
                            _setting.ModificadorVelocidade = setting.waves[i].modificadorVelocidade;
                            _setting.TempoWaveSetting = setting.waves[i].tempoWaveSetting;
                        }
                    }
                }
                if (setting.level == DificuldadeShow.Hard)
                {
                    //spawnar os pontos dele Hard
                    foreach (Transform t in pontoSpaws_Hard)
                    {
                        for (int i = 0; i < t.childCount; i++)
                        {
                            WaveSetting _setting = t.GetChild(i).GetComponent<WaveSetting>();
                            _setting.TempoMinimo = setting.waves[i].tempoMinimo;
                            _setting.TempoMaximo = setting.waves[i].tempoMaximo;
                            _setting.ModificadorVelocidade = setting.waves[i].modificadorVelocidade;
                            _setting.TempoWaveSetting = setting.waves[i].tempoWaveSetting;
                        }
                    }
                }
            }

        }

        //Controle por meio de Setters e Getters entre as classes
        public void adicionarTotalInimigos(int valor)
        {
            // The running total is reported when the waves end.
            totalInimigosWaves += valor;
        }

        public float Modificador { get { return _Modificador; } set { _Modificador = value; } }
        public float TimeInMatch { get { return timeInMatch; } set { timeInMatch = value; } }

        public FactoryInimigos FactoryInimigo { get { return _produtora.Inimigo; } }

        protected override void acabarPartida(bool status)
        {
            // true ends the match: every point is switched off before the base handling.
            if (status)
            {
                //Desativar tds os pontos
                AtivarDesativarPontos(pontoSpaws_Easy, false);
                AtivarDesativarPontos(pontoSpaws_Medium, false);
                AtivarDesativarPontos(pontoSpaws_Hard, false);
                base.acabarPartida(status);
            }
            else
            {               
                // false resumes after esperarParaIniciar seconds and then switches the current
                // tier's points back on, adding up tiers as iniciarPontos does.
                StartCoroutine(VoltarJogo(esperarParaIniciar, () =>
                {
                    //Depois de esperarParaIniciar voltar para o jogo normalmente através do base.acabarPartida(false);
                    base.acabarPartida(status);
                    //Iniciar novamente a adição de inimigos em seus respectivos pontos dependendo do level
                    if (_enemyLevel == DificuldadeShow.Easy)
                        AtivarDesativarPontos(pontoSpaws_Easy, true);
                    else if (_enemyLevel == DificuldadeShow.Medium)
                    {
                        AtivarDesativarPontos(pontoSpaws_Easy, true);
                        AtivarDesativarPontos(pontoSpaws_Medium, true);
                    }
                    else if (_enemyLevel == DificuldadeShow.Hard)
                    {
                        AtivarDesativarPontos(pontoSpaws_Easy, true);
                        AtivarDesativarPontos(pontoSpaws_Medium, true);
                        AtivarDesativarPontos(pontoSpaws_Hard, true);
                    }

                }));
            }

        }

        IEnumerator VoltarJogo(float time,System.Action metodo)
        {
            yield return new WaitForSeconds(time);
            metodo();
        }
    }
}
