// The stage scenes ("fase1".."fase9"): the idol, the fans, the HUD.
using System;
using System.Collections.Generic;
using Quametra;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.idol.abigail;
using Quametra.kawaiideathudesu.idol.emmy;
using Quametra.kawaiideathudesu.idol.gummy;
using Quametra.kawaiideathudesu.idol.suu;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.inimigo.Factory;
using UnityEngine;
using UnityEngine.UI;
using AudioEmmy = Quametra.kawaiideathudesu.idol.emmy.Audio;
using AudioGummy = Quametra.kawaiideathudesu.idol.gummy.Audio;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>The show setting (waves, times, modes); every stage uses the same one here.</summary>
        public const string ShowSetting = "Fases/ShowSetting.json";

        /// <summary>
        /// What a mode button of the menu does before the stage loads (ModoJogo._definirDificuldade):
        /// the mode, difficulty and stage number reach the stage through EnemyController's statics.
        /// </summary>
        public static void DefinirModo(string cena, string modo, string dificuldade)
        {
            // The show setting is read from the same JSON path that Fase uses, so a mode chosen in
            // the menu draws its data from the same file the stage later hands to EnemyController.
            ShowSettingScriptable show = Dados<ShowSettingScriptable>(ShowSetting);
            ModoJogo botao = Obj("ModoJogo").AddComponent<ModoJogo>();
            // Enum.Parse with ignoreCase true accepts "fan_attack" as well as "FAN_ATTACK", but a
            // name matching no TipoModoShow member throws ArgumentException before anything is
            // set.
            botao.TipoJogo = Enum.Parse<TipoModoShow>(modo, true);
            botao._dificuldade = Enum.Parse<DificuldadeShow>(dificuldade, true);
            // The stage number is the text after the four letters of "fase": "fase7" gives
            // Substring(4) = "7" and so 7. Any scene not starting with "fase" falls back to 1,
            // while "faseX" throws FormatException in int.Parse.
            botao.NumeroFase = cena.StartsWith("fase") ? int.Parse(cena.Substring(4)) : 1;
            // Only FAN_ATTACK takes the fan-attack settings block; every other mode gets
            // settingsShowGame.
            botao._struct = botao.TipoJogo == TipoModoShow.FAN_ATTACK ? show.settingsFanAttackGame : show.settingsShowGame;
            // Mode, difficulty, number and _struct must all be assigned before this call, since it
            // reads them from the component.
            botao._definirDificuldade();
            // The ModoJogo exists only to run _definirDificuldade, so its temporary GameObject is
            // removed at once; Unity's Destroy takes effect at the end of the frame.
            Object.Destroy(botao.gameObject);
        }

        /// <summary>
        /// The order of the steps matters: the camera first, then PlanoClicavel, then the HUD
        /// before the idol, the enemies, and InicioPartida last, once everything it may look for
        /// exists.
        /// </summary>
        private static void Fase(int numero)
        {
            // A 1280x720 screen keeps the 16:9 ratio that the ground block width in CenaExtras is
            // sized against.
            Screen.width = 1280;
            Screen.height = 720;
            // Loaded once here and passed down to Inimigos, which stores it on EnemyController.
            ShowSettingScriptable show = Dados<ShowSettingScriptable>(ShowSetting);

            // The stage camera gets TremerCamera, FlashEffectCamera and CameraController here,
            // which is why Extras adds only AjustarCamera to it.
            Camera camera = Camera();
            camera.gameObject.AddComponent<TremerCamera>();
            SpriteRenderer flash = Obj("Flash", camera.gameObject).AddComponent<SpriteRenderer>();
            // The flash sprite is a child of the camera, so it stays over the view as the camera
            // moves; timeFlash is set on what Set returns, the same FlashEffectCamera.
            Set(camera.gameObject.AddComponent<FlashEffectCamera>(), "ImageFlash", flash).timeFlash = 0.2f;
            camera.gameObject.AddComponent<CameraController>();

            // Built before the idol: the click is read before the idol's Entrada, in the same frame.
            Obj("PlanoClicavel").AddComponent<PlanoClicavel>();

            // The idol, the HUD and the EnemyController find each other through their common parent.
            GameObject raiz = Obj("GameController");
            // The tag is set on the common parent; the idol, HUD and EnemyController are all
            // created under it.
            raiz.tag = "GameController";
            // Hud must run before Idolo: Idolo reads the PauseButton's blackImage from this HUD,
            // and Habilidade adds skill icons and the slime shield to it.
            GameObject hud = Hud(raiz);
            Idolo(raiz, hud);
            Inimigos(raiz, show, numero);

            // Built last, so every object of the match already exists when it is added.
            Obj("InicioPartida").AddComponent<InicioPartida>();
        }

        private static GameObject Hud(GameObject raiz)
        {
            // Every HUD element below is created under this object, so the ControladorUI, combo,
            // game-over and victory components share one root.
            GameObject hud = Ui("HUD", raiz);
            ControladorUI ui = hud.AddComponent<ControladorUI>();
            ComboController combo = hud.AddComponent<ComboController>();
            hud.AddComponent<GameOver>();
            hud.AddComponent<VitoriaPartida>();

            // Each HUD text or object list holds a single entry here: kills, score and combo each
            // have one UI instance.
            ui.textoKill = new List<Text> { Texto("TextKill", hud, "0") };
            ui.forcaVital = Barra("SliderForcaVital", hud);
            // Both vital bars get their own Animator beside the Slider; the progress bar gets
            // none.
            ui.forcaVital.gameObject.AddComponent<Animator>();
            ui.poderMagico = Barra("SliderPoderMagico", hud);
            ui.poderMagico.gameObject.AddComponent<Animator>();
            ui.barraProgressao = Barra("BarraProgressao", hud);

            GameObject pontuacao = Ui("Pontuacao", hud);
            Text score = Texto("TextScore", pontuacao, "0");
            score.gameObject.AddComponent<Animator>();
            ui.objetosPontuacao = new List<GameObject> { pontuacao };
            ui.textoPontuacao = new List<Text> { score };

            GameObject comboUi = Ui("Combo", hud);
            ui.objetosCombo = new List<GameObject> { comboUi };
            Text multiplicador = Texto("TextMultiplicador", comboUi, "x1");
            multiplicador.gameObject.AddComponent<Animator>();
            List<GameObject> imagens = new List<GameObject>();
            // Four combo images, ImagemCombo1 to ImagemCombo4, are gathered into the list handed
            // to ComboController as _imagensModificadorCombo.
            for (int i = 1; i <= 4; i++)
            {
                GameObject imagem = Ui("ImagemCombo" + i, comboUi);
                imagem.AddComponent<Image>();
                imagens.Add(imagem);
            }
            // ComboController's fields are filled by name through Set, so each string must match a
            // field of that class exactly, or nothing is assigned to it.
            Set(combo, "_agregador", comboUi.transform);
            // Five is the count given for raising the multiplier to its final value.
            Set(combo, "_numeroParaElevarMultiplicadorFinal", 5);
            Set(combo, "_multiplicadorText", multiplicador);
            // The increment text starts inactive (false) and empty, with a 0.5 animation time on
            // the next line.
            Set(combo, "_incrementadortext", Texto("TextIncremento", comboUi, "", false));
            Set(combo, "_tempoAnimacaoIncrementadorText", 0.5f);
            Set(combo, "_marcacaoMultiplicadorCombo", Ui("MarcadorCombo", comboUi).AddComponent<Image>());
            // The combo marker scales from full size (1, 1) down to half (0.5, 0.5).
            Set(combo, "ScaleInicial", new Vector2(1f, 1f));
            Set(combo, "ScaleFinal", new Vector2(0.5f, 0.5f));
            Set(combo, "_imagensModificadorCombo", imagens);

            // Fade gives a fully transparent black image, so these overlays are invisible until
            // their FadeImage changes the colour.
            ui.blackImage = Fade("BlackImage", hud);
            ui.luz = Fade("Luz", hud);
            // The game-over and victory panels start inactive; ExtrasFase later finds both by
            // these exact names to add the play-again button.
            ui.painelGameOver = Ui("PainelGameOver", hud, false);
            ui.reviverButton = Botao("ButtonReviver", ui.painelGameOver);
            ui.painelVitoria = Ui("PainelVitoria", hud, false);
            ui.agregadorCaveiras = Ui("Caveiras", ui.painelVitoria).transform;
            List<Animator> caveiras = new List<Animator>();
            // Three skull animators, Caveira1 to Caveira3, go under the victory panel's Caveiras
            // group.
            for (int i = 1; i <= 3; i++)
            {
                caveiras.Add(Ui("Caveira" + i, ui.agregadorCaveiras.gameObject).AddComponent<Animator>());
            }
            Set(ui, "caveiras", caveiras);
            GameObject efeito = Ui("Efeito3Caveiras", ui.painelVitoria, false);
            efeito.AddComponent<ParticleSystem>();
            Set(ui, "efeito3Caveiras", efeito);
            // Each pair has game over at index 0 and victory at index 1; both texts share a name
            // but sit under different panels.
            ui.textoSouls = new List<Text> { Texto("TextSouls", ui.painelGameOver, ""), Texto("TextSouls", ui.painelVitoria, "") };
            ui.textoKillAnimate = new List<Text> { Texto("TextKillsPartida", ui.painelGameOver, ""), Texto("TextKillsPartida", ui.painelVitoria, "") };

            PauseButton pause = Ui("Pause", hud).AddComponent<PauseButton>();
            // The button is named ButtonPause because Controles looks it up by that name to map
            // the pad's START to it.
            Set(pause, "_Pause", Botao("ButtonPause", hud));
            GameObject painelPause = Ui("PainelPause", hud);
            GUIAnimator animacao = painelPause.AddComponent<GUIAnimator>();
            animacao.duracao = 0.8f;
            // The pause panel's GUIAnimator (0.8 duration) is the only animation in the array.
            pause.animacoes = new[] { animacao };
            Set(pause, "_musicaButton_ON", Botao("ButtonMusicaOn", painelPause));
            Set(pause, "_musicaButton_OFF", Botao("ButtonMusicaOff", painelPause));
            Set(pause, "_sfxButton_ON", Botao("ButtonSfxOn", painelPause));
            Set(pause, "_sfxButton_OFF", Botao("ButtonSfxOff", painelPause));
            Set(pause, "_controlMusicVolume", Barra("SliderMusica", painelPause));
            Set(pause, "_controlSfxVolume", Barra("SliderSfx", painelPause));
            // The mute buttons call the PauseButton's volume methods directly through onClick.
            Botao("MutarMusica", painelPause).onClick.AddListener(pause._volumeMusica);
            Botao("MutarSfx", painelPause).onClick.AddListener(pause._volumeSfx);
            pause._Disable = new GameObject[0];
            // The pause screen has its own black overlay, separate from ui.blackImage; Idolo hands
            // this one to Entrada.
            pause.blackImage = Fade("BlackImagePause", hud);
            // Pause, game over and victory each get a ButtonMenu, and all three go to the scene in
            // Primeira, the one Controles gives the menu navigation.
            foreach (GameObject painel in new[] { painelPause, ui.painelGameOver, ui.painelVitoria })
            {
                Botao("ButtonMenu", painel).onClick.AddListener(() => pause._retornarSelecaoPersonagem(Primeira));
            }

            // The skill splash: the chosen idol's picture (one image per idol) over a dark screen.
            GameObject splash = Ui("AtivacaoSkill", hud);
            splash.AddComponent<Image>();
            splash.AddComponent<Animator>();
            AtivacaoSkill ativacao = splash.AddComponent<AtivacaoSkill>();
            Set(ativacao, "blackImage", Fade("BlackImageSkill", hud));
            Set(ativacao, "personagemImage", Fade("ImagemIdolSkill", splash));
            List<Image> imagensIdols = new List<Image>();
            // One inactive splash image per entry of Idols, each tagged with the tipoIdol of that
            // idol's first skin, the same rule Idolo uses for the idol's own type.
            foreach (string nome in Idols)
            {
                Image imagem = Ui("Splash-" + nome, splash, false).AddComponent<Image>();
                imagem.sprite = new Sprite { name = "splash-" + nome };
                imagem.gameObject.AddComponent<TypeGameObjectActiveIdol>().tipoIdol = Dados<IdolScriptable>("Idols/" + nome + ".json").skinsList[0].tipoIdol;
                imagensIdols.Add(imagem);
            }
            Set(ativacao, "listaImagensIdols", imagensIdols.ToArray());

            // Both attack tutorials start inactive; pc and mobile are separate panels.
            TutorialController tutorial = Ui("TutorialController", hud).AddComponent<TutorialController>();
            tutorial.pc = Ui("PainelTutorialAtaque", hud, false);
            tutorial.mobile = Ui("PainelTutorialAtaqueMobile", hud, false);
            return hud;
        }

        private static void Idolo(GameObject raiz, GameObject hud)
        {
            // The chosen name must be a key of ObjetosHabilidade (the lookup below throws
            // KeyNotFoundException otherwise) and the name of a JSON under Idols/.
            string nome = ControladorIdol.nomeIdolEscolhida;
            IdolScriptable dados = Dados<IdolScriptable>("Idols/" + nome + ".json");
            // Each skin's animators for its skill objects, found by name by TrocarSkinHabilidade.
            foreach (SkinIdol skin in dados.skinsList)
            {
                // Every skin gets one SkinHabilidade per skill object, with a controller named
                // object-skin: Abigail gets three per skin ("Coelhinho-" + tipoSkin and so on),
                // Gummy an empty array.
                skin.habilidadeSkin = Array.ConvertAll(ObjetosHabilidade[nome], objeto => new SkinIdol.SkinHabilidade
                {
                    nome = objeto,
                    AnimadorCriacaoObjecto = new RuntimeAnimatorController { name = objeto + "-" + skin.tipoSkin },
                });
            }
            GameObject o = Obj("Idol", raiz);
            // Tagged Player and placed at y -2, the ground line shared by the lapides group, the
            // pets and every spawn point.
            o.tag = "Player";
            o.transform.position = new Vector3(0f, -2f, 0f);
            o.AddComponent<SpriteRenderer>();
            o.AddComponent<Animator>();
            // A 1 by 2 trigger, so contact is reported without physical pushing.
            BoxCollider2D colisor = o.AddComponent<BoxCollider2D>();
            colisor.isTrigger = true;
            colisor.size = new Vector2(1f, 2f);

            Idol idol = o.AddComponent<Idol>();
            idol.nomeTipo = nome;
            // The idol's type is taken from the first skin of its data.
            idol.tipoIdol = dados.skinsList[0].tipoIdol;
            idol.ScriptableIdol = dados;
            AnimacaoIdol animacoes = new AnimacaoIdol();
            Set(animacoes, "gameoverClip", Clip(1f));
            Set(animacoes, "vitoriaClip", Clip(1f));
            Set(animacoes, "idleClip", Clip(1f));
            Set(animacoes, "skillIdol", Clip(1f));
            // Three combo clips of 0.5 each; the other four clips are 1 long.
            Set(animacoes, "combos", new[] { Clip(0.5f), Clip(0.5f), Clip(0.5f) });
            idol.Animacoes = animacoes;

            o.AddComponent<ControladorIdol>();
            Entrada entrada = o.AddComponent<Entrada>();
            // The tutorial named PainelTutorialSkill is a child of the idol; ExtrasFase finds it
            // by that name to switch its sprite off and add the text that follows it.
            Set(entrada, "TutorialPC", Obj("PainelTutorialSkill", o).AddComponent<SpriteRenderer>().gameObject);
            Set(entrada, "TutorialMobile", Obj("PainelTutorialSkillMobile", o).AddComponent<SpriteRenderer>().gameObject);
            // Reads the PauseButton's overlay, so it needs the HUD built by Hud to exist already.
            Set(entrada, "blackImage", hud.GetComponentInChildren<PauseButton>().blackImage);
            o.AddComponent<blinkSprite>();
            Habilidade(o, raiz, hud, nome);
        }

        /// <summary>The skill objects whose look follows the chosen skin, by idol.</summary>
        private static readonly Dictionary<string, string[]> ObjetosHabilidade = new Dictionary<string, string[]>
        {
            { "Emmy", new[] { "Lapide" } },
            { "Suu", new[] { "Feitico" } },
            { "Gummy", new string[0] },
            { "Abigail", new[] { "Coelhinho", "Gatinho", "Ursinho" } }
        };

        // The chosen idol's skill component and the scene objects it uses; the audio names are the
        // idol's specific sounds in the AudioController.
        private static void Habilidade(GameObject idol, GameObject raiz, GameObject hud, string nome)
        {
            // Names are matched exactly; an idol outside these four already failed at the
            // ObjetosHabilidade lookup in Idolo.
            switch (nome)
            {
                case "Emmy":
                    LapideZumbi lapide = idol.AddComponent<LapideZumbi>();
                    // The group sits on the ground line, so the four lapides, at y 0 inside it,
                    // stand at world y -2 and at x -2, -3.5, 2 and 3.5.
                    GameObject lapides = Obj("Lapides", raiz);
                    lapides.transform.position = new Vector3(0f, -2f, 0f);
                    lapide.ParentLapide = lapides.transform;
                    lapide.LapidesLeft = new[] { Gatilho("LapideEsquerda1", lapides, -2f), Gatilho("LapideEsquerda2", lapides, -3.5f) };
                    lapide.LapidesRight = new[] { Gatilho("LapideDireita1", lapides, 2f), Gatilho("LapideDireita2", lapides, 3.5f) };
                    // Emmy's skill: damage 2 and an activation time of 8, the same time Suu and
                    // Abigail get.
                    lapide._DanoEscolhido = 2;
                    lapide._TempoAtivacaoHabilidadeEscolhido = 8f;
                    lapide.DesativandoLapide = Clip(0.5f);
                    lapide.AtivandoLapide = Clip(0.6f);
                    lapide._audio = new AudioEmmy
                    {
                        _ativarLapide = new[] { new AudioEmmy.AudioAction { AudioName = "ativarLapide" } },
                        _agarrandoFa = new[] { new AudioEmmy.AudioAction { AudioName = "agarrandoFa" } },
                    };
                    break;
                case "Suu":
                    Kiss kiss = idol.AddComponent<Kiss>();
                    // Each of these templates is a free object marked as a prefab; Feitico matches
                    // the name in ObjetosHabilidade for Suu.
                    kiss.CuteHeart = Prefab("CuteHeart");
                    kiss.CuteHeartExplosao = Prefab("CuteHeartExplosao");
                    kiss.Feitico = Prefab("Feitico");
                    kiss.Feitico.AddComponent<BoxCollider2D>().isTrigger = true;
                    kiss.Feitico.AddComponent<AreaKiss>();
                    // The three spell origins are children of the idol at its own position, each
                    // paired with one of the three clips below.
                    kiss.PontoOrigemFeitico = new[] { Obj("OrigemFeitico1", idol).transform, Obj("OrigemFeitico2", idol).transform, Obj("OrigemFeitico3", idol).transform };
                    kiss.AnimacoesClip = new[] { Clip(0.5f), Clip(0.5f), Clip(0.6f) };
                    kiss._TempoAtivacao = 8f;
                    kiss._DanoEscolhido = 3;
                    kiss._audio = new Kiss.Audio { _Beijo = new[] { new Kiss.Audio.AudioAction { AudioName = "beijo" } } };
                    break;
                case "Gummy":
                    BiteSlime slime = idol.AddComponent<BiteSlime>();
                    // The slime's own left and right mouths: her left is on the screen's right while she faces left (y 0).
                    Set(slime, "BittersHabilidade", new[] { Gatilho("BiterEsquerda", idol, 1.5f).gameObject, Gatilho("BiterDireita", idol, -1.5f).gameObject });
                    // The shield slider lives inside an EscudoSlime panel that starts inactive on
                    // the HUD.
                    Set(slime, "VidaEscudoSlider", Barra("SliderEscudoSlime", Ui("EscudoSlime", hud, false)));
                    Set(slime, "AnimacaoMordida", Clip(0.6f));
                    Set(slime, "AnimacaoExitBiter", Clip(0.5f));
                    Set(slime, "_audios", new AudioGummy { _BiterAttack = new[] { new AudioGummy.AudioAction { AudioName = "biterAttack" } } });
                    break;
                case "Abigail":
                    CallTeddy teddy = idol.AddComponent<CallTeddy>();
                    // The three pets start inactive under the root at (0, -2); their names match
                    // Abigail's entries in ObjetosHabilidade.
                    teddy.Coelhinho = Pet<Coelhinho>("Coelhinho", raiz);
                    teddy.Coelhinho.TempoEnchendoVida = 3f;
                    teddy.Coelhinho.QuantidadeVidaEncher = 20f;
                    teddy.Gatinho = Pet<Gatinho>("Gatinho", raiz);
                    teddy.Gatinho.TempoRelogioAtivado = 3f;
                    teddy.Gatinho.TempoScaledTime = 0.5f;
                    teddy.Ursinho = Pet<Ursinho>("Ursinho", raiz);
                    teddy.Ursinho.TempoEscudoAtivado = 3f;
                    teddy.Ursinho.QuantidadeDefesa = 0.5f;
                    teddy.PetAnimacoes = new Animacoes
                    {
                        CoelhinhoInvocacao = Clip(0.5f), CoelhinhoHabilidade = Clip(0.5f), CoelhinhoSumindo = Clip(0.5f),
                        GatinhoInvocacao = Clip(0.5f), GatinhoHabilidade = Clip(0.5f),
                        UrinhoInvocacao = Clip(0.5f), UrinhoHabilidade = Clip(0.5f),
                    };
                    GameObject pontos = Obj("PontosPets", raiz);
                    // Four movement points, symmetric around the group: -3, -1.5, 1.5 and 3 along
                    // x.
                    teddy.PontosMovimentacao = new[] { Gatilho("PontoPet1", pontos, -3f), Gatilho("PontoPet2", pontos, -1.5f), Gatilho("PontoPet3", pontos, 1.5f), Gatilho("PontoPet4", pontos, 3f) };
                    teddy._TempoAtivacaoHabilidadeEscolhido = 8f;
                    // The life and shield icons are placed on the HUD, not on the pets.
                    teddy.iconLifeCoelhinho = Ui("IconeVidaCoelhinho", hud);
                    teddy.iconShieldUrsinho = Ui("IconeEscudoUrsinho", hud);
                    teddy._audio = new CallTeddy.Audio
                    {
                        _teddySurgindo = new CallTeddy.Audio.AudioAction { AudioName = "teddySurgindo" },
                        _teddyUsandoHabilidade = new CallTeddy.Audio.AudioAction { AudioName = "teddyUsandoHabilidade" },
                    };
                    break;
            }
        }

        // A skill object on the ground at x from its parent: sprite, animator, trigger collider; starts off.
        private static Transform Gatilho(string nome, GameObject pai, float x)
        {
            // Created inactive, at a local x from its parent, so the caller's group decides the
            // final height.
            GameObject o = Obj(nome, pai, false);
            o.transform.localPosition = new Vector3(x, 0f, 0f);
            o.AddComponent<SpriteRenderer>();
            o.AddComponent<Animator>();
            o.AddComponent<BoxCollider2D>().isTrigger = true;
            return o.transform;
        }

        /// <summary>
        /// A template with a sprite and an animator, marked as a prefab, like the fan, ghost and
        /// blood templates.
        /// </summary>
        private static GameObject Prefab(string nome)
        {
            GameObject o = Obj(nome);
            o.AddComponent<SpriteRenderer>();
            o.AddComponent<Animator>();
            Engine.MarkPrefab(o);
            return o;
        }

        private static T Pet<T>(string nome, GameObject pai) where T : Component
        {
            // Unlike Gatilho, the pet gets a world position, so it stands at (0, -2) whatever its
            // parent's position.
            GameObject o = Obj(nome, pai, false);
            o.transform.position = new Vector3(0f, -2f, 0f);
            o.AddComponent<SpriteRenderer>();
            o.AddComponent<Animator>();
            return o.AddComponent<T>();
        }

        private static void Inimigos(GameObject raiz, ShowSettingScriptable show, int numero)
        {
            // FactoryProduce and EnemyController share this object, and ExtrasFase finds it by the
            // name "EnemyController" to read the factory's fans.
            GameObject o = Obj("EnemyController", raiz);
            FactoryProduce produtora = o.AddComponent<FactoryProduce>();
            EnemyController controlador = o.AddComponent<EnemyController>();
            Set(controlador, "showScriptable", show);
            Set(controlador, "_setting_fanAttack", Obj("SettingFanAttack", o).AddComponent<WaveSetting>());
            Set(controlador, "_setting_IntensityAttack", Obj("SettingIntensity", o).AddComponent<WaveSetting>());
            // Easy spawns from both sides (8 and -8), medium only from the right (9) and hard only
            // from the left (-9).
            controlador.pontoSpaws_Easy = Pontos("Pontos-Easy", o, 8f, -8f);
            controlador.pontoSpaws_Medium = Pontos("Pontos-Medium", o, 9f);
            controlador.pontoSpaws_Hard = Pontos("Pontos-Hard", o, -9f);

            Sprite cheio = new Sprite { name = "vida-cheia" }, vazio = new Sprite { name = "vida-vazia" };
            // Three instances are prepared ahead for the fans, and also for the ghosts and the
            // blood below.
            FactoryInimigos fas = new FactoryInimigos { numeroFase = numero, preInstances = 3 };
            // Magro has 3 lives and speed 1.5 to 3, the girl 2 lives and speed 2 to 4, Gordo 5
            // lives and speed 1 to 2.
            Set(fas, "_easy", new[] { Conteiner(Fa("Fa-Magro", TipoFa.MAGRO, false, 3, 1.5f, 3f, cheio, vazio)), Conteiner(Fa("Fa-Menina", TipoFa.MENINA, true, 2, 2f, 4f, cheio, vazio)) });
            Set(fas, "_medium", new[] { Conteiner(Fa("Fa-Gordo", TipoFa.GORDO, false, 5, 1f, 2f, cheio, vazio)) });
            // An empty array, not null, because ExtrasFase loops over _easy, _medium and _Hard to
            // set each prefab's animator.
            Set(fas, "_Hard", new ConteinerEnemyPrefab[0]);
            Set(produtora, "inimigo", fas);

            GameObject fantasma = Obj("Fantasma");
            fantasma.AddComponent<SpriteRenderer>();
            fantasma.AddComponent<Animator>();
            // The ghost switches off after 1.5; the blood particle below after 1.
            fantasma.AddComponent<AcaoFantasma>().timeToDesactive = 1.5f;
            Engine.MarkPrefab(fantasma);
            FactoryFantasmas fantasmas = new FactoryFantasmas();
            Set(fantasmas, "_prefabFantasmas", new[] { fantasma });
            Set(fantasmas, "preInstancia", 3);
            Set(produtora, "fantasma", fantasmas);

            GameObject sangue = Obj("Sangue");
            sangue.AddComponent<ParticleSystem>();
            sangue.AddComponent<AcaoParticula>().timeToDesactive = 1f;
            Engine.MarkPrefab(sangue);
            FactoryEffect efeitos = new FactoryEffect();
            Set(efeitos, "_prefabEfeitos", new[] { sangue });
            // The effects factory starts with an empty list of created effects.
            Set(efeitos, "_efeitosInstanciados", new List<GameObject>());
            Set(efeitos, "preInstancia", 3);
            Set(produtora, "efeito", efeitos);
        }

        // One difficulty's spawn points, in a group at the centre: the side of a point is the way its fans walk.
        private static List<Transform> Pontos(string nome, GameObject pai, params float[] xs)
        {
            GameObject grupo = Obj(nome, pai);
            List<Transform> pontos = new List<Transform>();
            foreach (float x in xs)
            {
                // The name comes from the sign: x 8 gives "Pontos-Easy-Direita", x -8 gives
                // "Pontos-Easy-Esquerda"; x 0 would count as the left side.
                GameObject ponto = Obj(nome + (x > 0 ? "-Direita" : "-Esquerda"), grupo);
                ponto.transform.position = new Vector3(x, -2f, 0f);
                SpawnerEnemy spawner = ponto.AddComponent<SpawnerEnemy>();
                // Each point spawns one extra fan.
                spawner.quantidadeExtraSpawn = 1;
                // child i of the point takes wave i of its level in the show setting
                spawner.totalWavesSettings = new List<WaveSetting> { Obj("Wave1", ponto).AddComponent<WaveSetting>(), Obj("Wave2", ponto).AddComponent<WaveSetting>() };
                pontos.Add(ponto.transform);
            }
            return pontos;
        }

        // A fan prefab: child 0 is the recoil point, child 1 (the girl's) the point of her leap back.
        private static GameObject Fa(string nome, TipoFa tipo, bool menina, int vida, float minimo, float maximo, Sprite cheio, Sprite vazio)
        {
            // Tagged Enemy with a trigger capsule, like the idol's trigger box.
            GameObject o = Obj(nome);
            o.tag = "Enemy";
            o.AddComponent<SpriteRenderer>();
            o.AddComponent<Animator>();
            o.AddComponent<CapsuleCollider2D>().isTrigger = true;
            // Created first, so the recoil point is child 0 as the comment above requires.
            Obj("PontoRecuo", o);
            if (menina)
            {
                // Only the girl gets this second child, two units behind her.
                Obj("PuloTras", o).transform.localPosition = new Vector3(-2f, 0f, 0f);
            }
            // The life icons sit one unit above the fan, one per life: vida 3 gives Vida1 to
            // Vida3.
            GameObject vidas = Obj("Vidas", o);
            vidas.transform.localPosition = new Vector3(0f, 1f, 0f);
            List<SpriteRenderer> icones = new List<SpriteRenderer>();
            for (int i = 1; i <= vida; i++)
            {
                icones.Add(Obj("Vida" + i, vidas).AddComponent<SpriteRenderer>());
            }

            // The girl's AcaoMeninaFa is held in an AcaoInimigo variable, so it derives from
            // AcaoInimigo and the same fields below apply to both.
            AcaoInimigo acao = menina ? o.AddComponent<AcaoMeninaFa>() : o.AddComponent<AcaoInimigo>();
            Set(acao, "_tipoFa", tipo);
            // pontosVida equals the icon count made above, so every life has an icon.
            Set(acao, "pontosVida", vida);
            Set(acao, "minimoVelocidade", minimo);
            Set(acao, "maximoVelocidade", maximo);
            Set(acao, "_animacoesInimigos", new AnimacaoInimigo());
            Set(acao, "_pontoVidaCheio", cheio);
            Set(acao, "_pontoVidaVazio", vazio);
            Set(acao, "_pontoInicial", vidas.transform);
            Set(acao, "pontosVidaList", icones);
            if (menina)
            {
                // The 40 chance is set only on the girl.
                Set(acao, "_ChaneUsarHabilidade", 40);
            }
            Engine.MarkPrefab(o);
            return o;
        }

        private static ConteinerEnemyPrefab Conteiner(GameObject prefab)
        {
            // The container is a separate prefab object named after the fan, for example
            // "Conteiner-Fa-Magro", and only refers to the fan prefab.
            GameObject o = Obj("Conteiner-" + prefab.name);
            ConteinerEnemyPrefab conteiner = o.AddComponent<ConteinerEnemyPrefab>();
            conteiner.prefab = prefab;
            Engine.MarkPrefab(o);
            return conteiner;
        }

        // ---- UI ----

        private static Slider Barra(string nome, GameObject pai)
        {
            // A Slider on a new UI object under the parent.
            return Ui(nome, pai).AddComponent<Slider>();
        }

        private static FadeImage Fade(string nome, GameObject pai)
        {
            GameObject o = Ui(nome, pai);
            Image imagem = o.AddComponent<Image>();
            // Black at alpha 0, fully transparent until the fade runs.
            imagem.color = new Color(0f, 0f, 0f, 0f);
            // Set returns the FadeImage, now wired to its image.
            return Set(o.AddComponent<FadeImage>(), "imagem", imagem);
        }

        private static AnimationClip Clip(float duracao)
        {
            // Only the length is set; the clip carries no curves.
            return new AnimationClip { length = duracao };
        }
    }
}
