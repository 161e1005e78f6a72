/*
 * Unity component that links game events to Steam achievements through a single shared instance.
 * Awake keeps the first instance and destroys any later one. Start runs only if Steam is
 * initialized; it hands this component to the serialized Achiviments through Init, then attaches
 * handlers to static game events. Each handler forwards to a report method on Achiviments, which
 * calls back into UnlockSteamAchievement when a threshold is met. In debug builds, two keys either
 * force large amounts of progress or clear the listed achievements.
 */
using UnityEngine;
using Steamworks;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.loja;

namespace Quametra.Steam
{
    public class SteamAchievements : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to run Awake; the debug shortcuts and any outside callers
        /// reach the component through it.
        /// </summary>
        public static SteamAchievements Instance;

        /// <summary>
        /// Holds the tunable thresholds edited on this component; it is useless until Start calls
        /// Init on it.
        /// </summary>
        public Achiviments _Achiviments;

        /// <summary>
        /// When set, the surviving instance outlives scene loads, and later copies in new scenes
        /// destroy themselves in Awake.
        /// </summary>
        public bool _DontDestroyOnLoad;
        void Awake()
        {
            if (Instance != null)
            {
                Destroy(gameObject);
                return;
            }
            Instance = this;
            if (_DontDestroyOnLoad)
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        void Start()
        {
            // Without Steam the object destroys itself before subscribing, so no handler ever runs
            // and Achiviments never receives Init.
            if (!SteamManager.Initialized)
            {
                Destroy(gameObject);
                return;
            }
            // Init comes before the subscriptions so that no handler can fire while the
            // back-reference is still null.
            _Achiviments.Init(this);

            //--------------------------------- Geral ---------------------------
            ControladorUI.eventoScores -= _EventoScore;
            // Unsubscribing before subscribing keeps the handler from being attached twice. These
            // are static events, so OnDestroy takes the handlers off again; a stale handler would
            // otherwise fire on every match end.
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
        }

        /// <summary>
        /// This also runs for a duplicate destroyed in Awake; removing a handler that was never
        /// attached has no effect, so that is harmless.
        /// </summary>
        void OnDestroy()
        {
            ControladorUI.eventoScores -= _EventoScore;
            ControladorUI.eventoKills -= _EventoKill;
            GameOver.eventoGameOver -= _EventoGameOver;
            VitoriaPartida.eventoVitoria -= _EventoVitoria;
            LojaController.EventoComprarSkin -= _EventoCompraSkin;
            PersonagemController.comprarIdolEvento -= _EventoComprarIdol;
            PersonagemController.uparIdolEvento -= _EventoUparIdol;
        }

        void _EventoScore(int score)
        {
            _Achiviments.ReportScoreAchiviments(score);
        }
        void _EventoKill(int kill)
        {
            _Achiviments.ReportKillsAchiviments(kill);
        }
        void _EventoGameOver()
        {
            _Achiviments.ReportEndMatchGameoverAchiviments();
        }
        void _EventoVitoria()
        {
            _Achiviments.ReportEndMatchVictoryAchiviments();
        }
        /// <summary>
        /// The purchased idol is not passed on because the skin counter is global.
        /// </summary>
        void _EventoCompraSkin(Idol idol)
        {
            _Achiviments.ReportBuySkinsIdols();
        }
        /// <summary>
        /// Buying or levelling an idol triggers a full rescan, since a level of 1 or more and the
        /// max level both unlock achievements.
        /// </summary>
        void _EventoComprarIdol()
        {
            _Achiviments.CheckAllAchievementsIdolsAtivas();
        }
        void _EventoUparIdol()
        {
            _Achiviments.CheckAllAchievementsIdolsAtivas();
        }



        private void Update()
        {
            if (Debug.isDebugBuild)
            {
                if (Input.GetKeyDown(KeyCode.K))
                {
                    // Each press adds 5000 to both counters of every idol. With the defaults, one
                    // press passes Lv1 (3500), three pass Lv2 (11000) and four reach Lv3 (20000).
                    foreach (string idolNome in KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo)
                    {
                        KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].killsIdol += 5000;
                        KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].killsSkillIdol += 5000;
                        Debug.Log("Kills da Idol " + idolNome + ": " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].killsIdol);
                        Debug.Log("KillsSkill da Idol " + idolNome + ": " + KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols[idolNome].killsSkillIdol);
                    }

                    foreach (Quametra.save.Level level in KawaiiAutoSave.Instance.kawaiiSaveFile.levels)
                    {
                        level.completed = true;
                    }

                    Instance._Achiviments.ReportKillsAchiviments(10000);
                    // The phase is forced to 1 before the score report because the 365 Indies
                    // check requires it.
                    EnemyController._numeroFase = 1;
                    Instance._Achiviments.ReportScoreAchiviments(10000);
                    // These additions equal the default thresholds, so one press satisfies the
                    // counter checks unless the thresholds were raised in the Inspector.
                    KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.MyPuppies += 10;
                    KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.slowDownWeebs += 50;
                    KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.teaTime += 10;

                    Instance._Achiviments.CheckAllAchievementsIdolsAtivas();

                    // One call only advances the skin counter by one until it reaches its
                    // threshold, so the Stylist unlock needs repeated presses.
                    Instance._Achiviments.ReportBuySkinsIdols();

                    Instance._Achiviments.ReportEndMatchGameoverAchiviments();

                    Instance._Achiviments.ReportEndMatchVictoryAchiviments();
                }
                if (Input.GetKeyDown(KeyCode.C)) {
                    Debug.Log("Realizando Lock dos Achieviments");
                    DEBUG_lockAllAchieviments();
                }
            }
        }

        /// <summary>
        /// The ID must match the achievement name configured on Steam. StoreStats runs only when
        /// GetAchievement reports the achievement as still locked.
        /// </summary>
        public void UnlockSteamAchievement(string ID)
        {
            if (!SteamManager.Initialized)
            {
                Debug.Log("Steam não foi Inicializada, não é possivel registrar Archieviments");
                return;
            }
            if (!TestSteamAchievemen(ID))
            {
                SteamUserStats.SetAchievement(ID);
                SteamUserStats.StoreStats();
                Debug.Log("Desbloqueando Archievement: " + ID);
            }
        }

        private bool TestSteamAchievemen(string ID)
        {
            bool ret = true;
            // The result of the call is not used; ret holds whatever the out parameter receives.
            SteamUserStats.GetAchievement(ID, out ret);
            return ret;
        }

        public void DEBUG_LockSteamAchievement(string ID)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Realizando Lock dos Achieviments");
                if (TestSteamAchievemen(ID))
                {
                    SteamUserStats.ClearAchievement(ID);
                }
            }
        }

        /// <summary>
        /// This list has to be kept in step with the ID strings used in Achiviments, or those
        /// achievements stay unlocked after a reset.
        /// </summary>
        public void DEBUG_lockAllAchieviments()
        {
            if (Debug.isDebugBuild)
            {
                DEBUG_LockSteamAchievement("Kawaii! She reaped 20 souls");
                DEBUG_LockSteamAchievement("I'm Only a Fan");
                DEBUG_LockSteamAchievement("365 Indies");
                DEBUG_LockSteamAchievement("Death is Winged");
                DEBUG_LockSteamAchievement("Listening Kawaii Music");
                DEBUG_LockSteamAchievement("Tour Complete");
                DEBUG_LockSteamAchievement("Stylist");
                DEBUG_LockSteamAchievement("Kawaii Deathuuuu");
                DEBUG_LockSteamAchievement("Skull Collector Lv1");
                DEBUG_LockSteamAchievement("Skull Collector Lv2");
                DEBUG_LockSteamAchievement("Skull Collector Lv3");
                DEBUG_LockSteamAchievement("I'm the Death! The throne is mine!");
                DEBUG_LockSteamAchievement("Let's Get Brains Bro!");
                DEBUG_LockSteamAchievement("Brain Collector Lv1");
                DEBUG_LockSteamAchievement("Brain Collector Lv2");
                DEBUG_LockSteamAchievement("Brain Collector Lv3");
                DEBUG_LockSteamAchievement("Take Care With Your Legs Weebs!");
                DEBUG_LockSteamAchievement("I Comeback from Dead!");
                DEBUG_LockSteamAchievement("Cute Loli, Hum?");
                DEBUG_LockSteamAchievement("Irresistible Lips");
                DEBUG_LockSteamAchievement("Everyone Love Me!");
                DEBUG_LockSteamAchievement("Heart Collector Lv1");
                DEBUG_LockSteamAchievement("Heart Collector Lv2");
                DEBUG_LockSteamAchievement("Heart Collector Lv3");
                DEBUG_LockSteamAchievement("Great Kiss to You!");
                DEBUG_LockSteamAchievement("Let's to Heat the Things Here!");
                DEBUG_LockSteamAchievement("Ashes Collector Lv1");
                DEBUG_LockSteamAchievement("Ashes Collector Lv2");
                DEBUG_LockSteamAchievement("Ashes Collector Lv3");
                DEBUG_LockSteamAchievement("The True Flames Arrive!");
                DEBUG_LockSteamAchievement("Some Weebs Ashes Here!");
                DEBUG_LockSteamAchievement("The Princess of Blood");
                DEBUG_LockSteamAchievement("Block Them All!");
                DEBUG_LockSteamAchievement("I'm Elysa's Security");
                DEBUG_LockSteamAchievement("Nobody Pass!");
                DEBUG_LockSteamAchievement("Tea Time!");
                DEBUG_LockSteamAchievement("Blood Collector Lv1");
                DEBUG_LockSteamAchievement("Blood Collector Lv2");
                DEBUG_LockSteamAchievement("Blood Collector Lv3");
                DEBUG_LockSteamAchievement("I'm Queen Now, Death-chan!");
                DEBUG_LockSteamAchievement("I Found a New Body");
                DEBUG_LockSteamAchievement("The Evil Brooch in My Hair");
                DEBUG_LockSteamAchievement("Souls Collector Lv1");
                DEBUG_LockSteamAchievement("Souls Collector Lv2");
                DEBUG_LockSteamAchievement("Souls Collector Lv3");
                DEBUG_LockSteamAchievement("My Puppies are cute, they're hungry");
                DEBUG_LockSteamAchievement("Slowdown Weebs!");
                DEBUG_LockSteamAchievement("My Body");
            }
        }
    }
}
