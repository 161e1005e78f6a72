// The menu scene ("personagem"): idol shop, stage select, modes, settings.
using System.Collections.Generic;
using Quametra;
using Quametra.kawaiideathudesu.fase;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.loja;
using UnityEngine;
using UnityEngine.UI;
// Cenas.Fase is the stage builder, so the stage-select component goes by another name here.
using SelecaoFases = Quametra.kawaiideathudesu.fase.Fase;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>The souls each idol costs in the shop (the scene's PersonagemController values).</summary>
        private static readonly int[] PrecoIdols = { 0, 1000, 1500, 2000 };

        /// <summary>The stages the stage select shows.</summary>
        private const int FasesMenu = 9;

        /// <summary>
        /// Builds the menu scene under a single canvas. The order of the helper calls matters: Loja
        /// hands its characteristics panel, skins panel and LojaController to LojaIdols. Modos
        /// returns the choose-mode button, which the HUD controller then receives as its idol-gated
        /// button. So Loja must run before LojaIdols, and Modos before the PersonagemUIController
        /// is wired.
        /// </summary>
        private static void Menu()
        {
            Camera();
            Obj("InicioScene").AddComponent<InicioScene>();
            GameObject canvas = Ui("Canvas", null);

            // Souls of the save; the mode choice is on only when the idol on screen is owned.
            GameObject hud = Ui("HUD", canvas);
            // The souls text is created before the HUD controller exists so it can be passed to it
            // below as a one-element list.
            Text souls = Texto("Souls", hud);

            // The out parameters carry the shop's characteristics and skins panels and its
            // controller, so LojaIdols can put per-idol stat panels and skin components in the
            // same shop.
            Loja(canvas, out GameObject caracteristicas, out GameObject skins, out LojaController loja);
            LojaIdols(canvas, caracteristicas, skins, loja);
            Fases(canvas);
            Button escolherModo = Modos(canvas);

            // The controller is added after Modos has run so that _botaoEnableByIdol can hold the
            // choose-mode button. The soul-gen and dark-gen text lists are given as empty lists
            // rather than left unset.
            PersonagemUIController ui = hud.AddComponent<PersonagemUIController>();
            Set(ui, "_textoSouls", new List<Text> { souls });
            Set(ui, "_textoSoulsGens", new List<Text>());
            Set(ui, "_textoDarkGens", new List<Text>());
            Set(ui, "_botaoEnableByIdol", new List<Button> { escolherModo });

            Configuracoes(canvas);
            ServicosMoveis(canvas);
            // Sair gets the HUD controller because it assigns that controller's exit panel and
            // exit button.
            Sair(canvas, ui);
            ListaDestaque(canvas);

            // The debug objects exist only in development builds. Each button calls an AddTest
            // method directly as its click listener.
            if (Engine.DevelopmentBuild)
            {
                GameObject debug = Ui("AddTest", canvas);
                AddTest addTest = debug.AddComponent<AddTest>();
                Botao("AddSouls", debug).onClick.AddListener(addTest._adicionarSouls);
                Botao("AdquirirFase", debug).onClick.AddListener(addTest._AdquirirFase);
            }
        }

        /// <summary>The shop panel (LojaController): tabs, remove-ads pack; its skins come per idol.</summary>
        private static void Loja(GameObject canvas, out GameObject caracteristicas, out GameObject skins, out LojaController loja)
        {
            // raiz holds the open button and the panel. The panel holds the close button, the four
            // tabs and the four content panels.
            GameObject raiz = Ui("Loja", canvas);
            Button abrir = Botao("AbrirLoja", raiz);
            GameObject painel = Ui("PainelLoja", raiz);
            Button fechar = Botao("FecharLoja", painel);

            Button abaInformacoes = Botao("AbaInformacoes", painel);
            Button abaCaracteristicas = Botao("AbaCaracteristicas", painel);
            Button abaSkins = Botao("AbaSkins", painel);
            Button abaPacks = Botao("AbaPacks", painel);
            GameObject informacoes = Ui("PainelInformacoes", painel);
            caracteristicas = Ui("PainelCaracteristicas", painel);
            skins = Ui("PainelSkins", painel);
            GameObject packs = Ui("PainelPacks", painel);

            // The pack list starts empty. The ads-removed label and the remove-ads button are
            // children of the whole panel, not of the packs tab, while the packs title sits in the
            // packs tab.
            PacksCompras pacotes = new PacksCompras
            {
                AdsRemovidos = Texto("AdsRemovidos", painel, "ads removidos").gameObject,
                RemoverAds = Botao("RemoverAds", painel),
                TitleHeaderPackCompras = new List<GameObject> { Texto("TituloPacks", packs, "packs").gameObject },
                pacotes = new List<PacksCompras.Pacote>()
            };
            // The price text is created after the initializer because its parent is the RemoverAds
            // button's GameObject, which exists only once the initializer has run.
            pacotes.PrecoRemoverAds = Texto("PrecoRemoverAds", pacotes.RemoverAds.gameObject);

            // Each tab button is paired with the panel it opens. The single GUIAnimator on the
            // panel is the shop's only animation.
            loja = raiz.AddComponent<LojaController>();
            Set(loja, "animacoes", new[] { painel.AddComponent<GUIAnimator>() });
            Set(loja, "_OpenPainel", abrir);
            Set(loja, "_ClosePainel", fechar);
            Set(loja, "_PackComprasPainel", packs);
            Set(loja, "_PackComprasButton", abaPacks);
            Set(loja, "_InformacoesIdolPainel", informacoes);
            Set(loja, "_InformacoesIdolsButton", abaInformacoes);
            Set(loja, "_CaracteristicasIdolPainel", caracteristicas);
            Set(loja, "_CaracteristicasIdolButton", abaCaracteristicas);
            Set(loja, "_SkinsPainel", skins);
            Set(loja, "_SkinsButton", abaSkins);
            Set(loja, "_packsCompras", pacotes);
        }

        /// <summary>The idols (IdolShop: one PersonagemController per idol, the SelecaoPersonagem
        /// carousel) and each idol's skins (a LojaSkin on the shop object).</summary>
        private static void LojaIdols(GameObject canvas, GameObject caracteristicas, GameObject skins, LojaController loja)
        {
            // The idol objects are built with Obj outside the canvas, while their locked and owned
            // panels are built with Ui under LojaIdols on the canvas.
            GameObject raiz = Obj("IdolShop");
            GameObject idols = Obj("Idols", raiz);
            GameObject lojaIdols = Ui("LojaIdols", canvas);

            // One purchase effect is shared: every idol's controller receives this same
            // ParticleSystem.
            GameObject efeito = Obj("EfeitoCompraIdol");
            efeito.AddComponent<ParticleSystem>();
            Engine.MarkPrefab(efeito);

            List<Idol> lista = new List<Idol>();
            // controladores, lista and PrecoIdols are all indexed like Idols. For example, Suu at
            // index 1 costs PrecoIdols[1] = 1000 souls, and Emmy at index 0 costs 0. An idol added
            // to Idols without a matching price would make PrecoIdols[i] throw.
            PersonagemController[] controladores = new PersonagemController[Idols.Length];
            for (int i = 0; i < Idols.Length; i++)
            {
                string nome = Idols[i];
                // The data comes from Data/Idols/<name>.json. tipoIdol is read from the first
                // skin, so each idol's skinsList must have at least one entry.
                IdolScriptable dados = Dados<IdolScriptable>("Idols/" + nome + ".json");

                GameObject o = Obj(nome, idols);
                o.AddComponent<SpriteRenderer>();
                o.AddComponent<Animator>();
                Idol idol = o.AddComponent<Idol>();
                idol.nomeTipo = nome;
                idol.tipoIdol = dados.skinsList[0].tipoIdol;
                idol.ScriptableIdol = dados;
                idol.Animacoes = new AnimacaoIdol();
                Texto("NomeIdol-" + nome, o, nome);
                lista.Add(idol);

                // Locked: the buy button, the price and the purchase box (yes / no).
                GameObject bloqueio = Ui("Bloqueada-" + nome, lojaIdols);
                Texto("Cadeado-" + nome, bloqueio, "bloqueada");
                Button comprar = Botao("Comprar-" + nome, bloqueio);
                Text preco = Texto("Preco-" + nome, bloqueio);
                GameObject caixa = Ui("PainelCompra-" + nome, bloqueio, false);
                Button sim = Botao("Sim-" + nome, caixa);
                Texto("RotuloSim-" + nome, sim.gameObject, "sim");
                // The lambda captures the caixa declared inside this iteration, so each idol's No
                // button closes only its own purchase box.
                Botao("Nao-" + nome, caixa).onClick.AddListener(() => caixa.SetActive(false));

                // Owned: level, upgrade button with the next price, MAX badge; stat panels in the shop.
                GameObject ativa = Ui("Desbloqueada-" + nome, lojaIdols);
                Text nivel = Texto("Nivel-" + nome, ativa);
                Button evoluir = Botao("Evoluir-" + nome, ativa);
                Text precoEvolucao = Texto("PrecoEvolucao-" + nome, evoluir.gameObject);
                // The MAX text is created with false, like the purchase box, so it does not start
                // out the same way as the level and upgrade button.
                Text maximo = Texto("Maximo-" + nome, ativa, "MAX", false);
                Ui("MaximoImagem-" + nome, maximo.gameObject).AddComponent<Image>();
                GameObject estatisticas = Ui("Caracteristicas-" + nome, caracteristicas);

                // The controller is built with new rather than added as a component. It lives only
                // in the controladores array that IdolShop receives.
                PersonagemController c = new PersonagemController();
                Set(c, "nome", nome);
                Set(c, "caixaCompra", caixa);
                Set(c, "yesButton", sim);
                Set(c, "textoValor", preco);
                Set(c, "valorSouls", PrecoIdols[i]);
                // Three colours are set: grey 128 for disabled text, white for enabled text, and a
                // darker grey 80 for corDesativado.
                Set(c, "corTextoDesabilitado", new Color32(128, 128, 128, 255));
                Set(c, "corTextoHabilitado", new Color32(255, 255, 255, 255));
                Set(c, "_BotaoAtivadorCaixaCompra", comprar);
                Set(c, "idol", idol);
                Set(c, "compraIdolEffect", efeito.GetComponent<ParticleSystem>());
                Set(c, "_evolucaoButton", evoluir);
                Set(c, "_evolucaoTexto", precoEvolucao);
                Set(c, "_MaximoTexto", maximo);
                Set(c, "nivel", new[] { nivel });
                Set(c, "lockBox", new List<GameObject> { bloqueio });
                // The owned state drives two objects: the owned panel in LojaIdols and the idol's
                // stat panel inside the shop's characteristics tab.
                Set(c, "active", new List<GameObject> { ativa, estatisticas });
                Set(c, "corDesativado", new Color32(80, 80, 80, 255));
                // Five stat panels are built the same way, each with the five points PainelPontos
                // makes.
                Set(c, "_evolucaoVida", PainelPontos("Vida-" + nome, estatisticas));
                Set(c, "_evolucaoDamage", PainelPontos("Dano-" + nome, estatisticas));
                Set(c, "_evolucaoMagic", PainelPontos("Magia-" + nome, estatisticas));
                Set(c, "_evolucaoRecuo", PainelPontos("Recuo-" + nome, estatisticas));
                Set(c, "_evolucaoDefesa", PainelPontos("Defesa-" + nome, estatisticas));
                controladores[i] = c;

                // The idol's skins, in the order of its data.
                GameObject painelSkins = Ui("PainelSkins-" + nome, skins);
                // There is one entry per skin, in the same order as the idol's data.
                SkinLojaStruct[] itens = new SkinLojaStruct[dados.skinsList.Count];
                for (int s = 0; s < itens.Length; s++)
                {
                    // Prefixing the idol name keeps object names unique across idols that share a
                    // skin type.
                    string item = nome + "-" + dados.skinsList[s].tipoSkin;
                    itens[s].tipoSkin = dados.skinsList[s].tipoSkin;
                    itens[s].BotaoBuySkin = Botao("ComprarSkin-" + item, painelSkins);
                    itens[s].textoPreco = Texto("PrecoSkin-" + item, itens[s].BotaoBuySkin.gameObject);
                    itens[s].BotaoEscolherSkin = Botao("EscolherSkin-" + item, painelSkins);
                    itens[s].Escolhida = Texto("Escolhida-" + item, painelSkins, "escolhida").gameObject;
                }
                // Each pass adds another LojaSkin to the shop's own GameObject. With the four
                // entries in Idols, that object ends up with four LojaSkin components, one per
                // idol.
                LojaSkin lojaSkin = loja.gameObject.AddComponent<LojaSkin>();
                Set(lojaSkin, "_idol", idol);
                Set(lojaSkin, "_painelSkinsIdol", painelSkins);
                Set(lojaSkin, "_skins", itens);
            }

            // The carousel gets the idols in the same order as the controllers. Its left and right
            // lists each hold one arrow button placed directly on the canvas.
            SelecaoPersonagem selecao = new SelecaoPersonagem();
            Set(selecao, "idols", lista);
            Set(selecao, "_LeftButton", new List<Button> { Botao("IdolEsquerda", canvas) });
            Set(selecao, "_RightButton", new List<Button> { Botao("IdolDireita", canvas) });

            IdolShop shop = raiz.AddComponent<IdolShop>();
            Set(shop, "_idolShop", controladores);
            Set(shop, "_personagens", selecao);
        }

        /// <summary>A stat panel: points (an Image each) whose first child is the empty overlay.</summary>
        private static GameObject PainelPontos(string nome, GameObject pai)
        {
            GameObject painel = Ui(nome, pai);
            // The point count is fixed at five for every stat. Each point is white at half alpha,
            // with a full Image child over it.
            for (int i = 0; i < 5; i++)
            {
                GameObject ponto = Ui(nome + "-" + i, painel);
                ponto.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                Ui("Vazio", ponto).AddComponent<Image>();
            }
            return painel;
        }

        /// <summary>Stage select (Fase with a FaseShop per stage) and the mode panel their buttons open.</summary>
        private static void Fases(GameObject canvas)
        {
            GameObject raiz = Ui("Fases", canvas);
            // There is one mode panel for all nine stages. Each FaseShop gets the same panel and
            // the same three mode buttons.
            GameObject painelModos = Ui("PainelModos", canvas, false);
            Button[] modos =
            {
                BotaoModo("Modo-Show", painelModos, TipoModoShow.TIMEATTACK),
                BotaoModo("Modo-FanAttack", painelModos, TipoModoShow.FAN_ATTACK),
                BotaoModo("Modo-Infinito", painelModos, TipoModoShow.INFINITE)
            };
            // Closing only deactivates the shared panel. Which stage opened it is not reset here.
            Botao("FecharModos", painelModos).onClick.AddListener(() => painelModos.SetActive(false));

            // The same show settings the stage plays with: ModoJogo hands them to the stage.
            ShowSettingScriptable show = Dados<ShowSettingScriptable>("Fases/ShowSetting.json");
            FaseShop[] fases = new FaseShop[FasesMenu];
            // n runs from 1 so names and NumeroFase read 1..9, while the array slot is n-1. For
            // example, n = 3 gives "Fase3", NomeFase "fase3" and fases[2].
            for (int n = 1; n <= FasesMenu; n++)
            {
                GameObject fase = Ui("Fase" + n, raiz);
                GameObject bloqueio = Ui("Bloqueio-Fase" + n, fase);
                Texto("Cadeado-Fase" + n, bloqueio, "bloqueada");
                GameObject ativa = Ui("Ativa-Fase" + n, fase);
                Text score = Texto("Score-Fase" + n, Ui("ScoreInfinito-Fase" + n, ativa));
                Button rank = Botao("Rank-Fase" + n, ativa);
                List<Animator> caveiras = new List<Animator>();
                // There are three skull animators per stage, in order 1 to 3.
                for (int k = 1; k <= 3; k++)
                {
                    caveiras.Add(Ui("Caveira-Fase" + n + "-" + k, ativa).AddComponent<Animator>());
                }
                Text contador = Texto("Vitorias-Fase" + n, Ui("Contador-Fase" + n, ativa));

                // NumeroFase and the win counter are set in the initializer, while all other
                // members go through Set.
                FaseShop f = new FaseShop { NumeroFase = n, _textoQuantidadeVezesDesbloquear = contador };
                Set(f, "lockBox", bloqueio);
                Set(f, "activeBox", ativa);
                Set(f, "_ModosJogoButton", Botao("Jogar-Fase" + n, fase));
                Set(f, "PainelModosJogo", painelModos);
                Set(f, "_ativadoresModoJogoButton", modos);
                // Every stage gets the same three difficulties in the order Easy, Medium, Hard.
                Set(f, "_dificuldade", new[] { DificuldadeShow.Easy, DificuldadeShow.Medium, DificuldadeShow.Hard });
                Set(f, "caveirasShow", caveiras);
                Set(f, "scoreInfinity", score);
                Set(f, "botaoRankGlobal", rank);
                Set(f, "scriptableShowSettings", show);
                Set(f, "NomeFase", "fase" + n);
                fases[n - 1] = f;
            }
            // This is the stage-select Fase component, reached through the SelecaoFases alias. It
            // goes on the Fases root with all nine entries.
            Set(raiz.AddComponent<SelecaoFases>(), "fases", fases);
        }

        /// <summary>A mode button (ModoJogo); its first child is the lock shown while it is off.</summary>
        private static Button BotaoModo(string nome, GameObject pai, TipoModoShow tipo)
        {
            Button botao = Botao(nome, pai, foice: true);
            // The lock image is created with false as a child of the button itself.
            Ui("Cadeado-" + nome, botao.gameObject, false).AddComponent<Image>();
            // ModoJogo sits on the button object and is told which mode that button starts.
            botao.gameObject.AddComponent<ModoJogo>().TipoJogo = tipo;
            return botao;
        }

        /// <summary>The mode carousel (SelecaoModos): one child per mode, the first one on.</summary>
        private static Button Modos(GameObject canvas)
        {
            GameObject raiz = Ui("SelecaoModos", canvas);
            GameObject agregador = Ui("Modos", raiz);
            // There is one scene name per stage, "fase1" to "fase9". Only the first mode text is
            // passed true, matching the one child that starts on.
            string[] cenas = new string[FasesMenu];
            for (int i = 0; i < cenas.Length; i++)
            {
                cenas[i] = "fase" + (i + 1);
                Texto("Modo" + (i + 1), agregador, cenas[i], i == 0);
            }
            SelecaoModos selecao = raiz.AddComponent<SelecaoModos>();
            Set(selecao, "agregador", agregador.transform);
            Set(selecao, "sceneName", cenas);
            // The two arrows share _passarProximo: -1 moves back and +1 moves forward.
            Botao("ModoAnterior", raiz).onClick.AddListener(() => selecao._passarProximo(-1));
            Botao("ModoProximo", raiz).onClick.AddListener(() => selecao._passarProximo(1));
            // This button is returned to Menu, which makes it the HUD controller's idol-gated
            // button.
            Button escolher = Botao("EscolherModo", raiz, foice: true);
            escolher.onClick.AddListener(selecao._escolherModo);
            return escolher;
        }

        /// <summary>The settings (Configuracao): the gear, the panel, music and effect icons and sliders.</summary>
        private static void Configuracoes(GameObject canvas)
        {
            GameObject raiz = Ui("Configuracao", canvas);
            Button engrenagem = Botao("Engrenagem", raiz);
            GameObject painel = Ui("PainelConfiguracao", raiz);

            Configuracao configuracao = raiz.AddComponent<Configuracao>();
            // animacoes is assigned directly on Configuracao, unlike the other members, which go
            // through Set.
            configuracao.animacoes = new[] { painel.AddComponent<GUIAnimator>() };
            Set(configuracao, "_Engrenagem", engrenagem);
            // Music and effects each get a separate ON and OFF button plus a slider on the same
            // panel.
            Set(configuracao, "_musicaButton_ON", Botao("Musica-ON", painel));
            Set(configuracao, "_musicaButton_OFF", Botao("Musica-OFF", painel));
            Set(configuracao, "_sfxButton_ON", Botao("Sfx-ON", painel));
            Set(configuracao, "_sfxButton_OFF", Botao("Sfx-OFF", painel));
            Set(configuracao, "_controlMusicVolume", Ui("VolumeMusica", painel).AddComponent<Slider>());
            Set(configuracao, "_controlSfxVolume", Ui("VolumeSfx", painel).AddComponent<Slider>());
        }

        /// <summary>EasyMobileManage with the leaderboard, stage-rank and achievement buttons it hides.</summary>
        private static void ServicosMoveis(GameObject canvas)
        {
            GameObject ranks = Ui("Ranks", canvas);
            // One rank button per stage (ButtonFaseRank.fase1..fase9: RankFase1..RankFase9).
            ButtonFaseRank porFase = new ButtonFaseRank();
            // GetFields returns the public fields. Each one is filled with a button named from the
            // field: "fase1" becomes "RankFase1". A public field whose type cannot hold a Button
            // would make SetValue throw.
            foreach (System.Reflection.FieldInfo campo in typeof(ButtonFaseRank).GetFields())
            {
                campo.SetValue(porFase, Botao("Rank" + char.ToUpper(campo.Name[0]) + campo.Name.Substring(1), ranks));
            }
            // EasyMobileManage gets its own object outside the canvas, while its buttons sit under
            // Ranks on the canvas.
            EasyMobileManage servicos = Obj("EasyMobileManage").AddComponent<EasyMobileManage>();
            servicos._ShowRanksGeral = Botao("RankGeral", ranks);
            servicos._ShowRankfase = porFase;
            servicos._ShowAchiviments = Botao("Conquistas", ranks);
        }

        /// <summary>Leaving the game: the button opens the exit panel through AnimacaoGui (its GUIAnimator
        /// forward), "no" calls it again (reverse) and "yes" is PersonagemUIController's exit button.</summary>
        private static void Sair(GameObject canvas, PersonagemUIController ui)
        {
            GameObject raiz = Ui("Sair", canvas);
            GameObject painel = Ui("PainelExitGame", raiz);
            AnimacaoGui animacao = raiz.AddComponent<AnimacaoGui>();
            Set(animacao, "animacoes", new[] { painel.AddComponent<GUIAnimator>() });
            // Open and No both call the same _ativarAnimacao. The open-or-close direction
            // therefore depends on the call count, not on which button was pressed.
            Botao("AbrirSair", raiz).onClick.AddListener(animacao._ativarAnimacao);
            Botao("NaoSair", painel).onClick.AddListener(animacao._ativarAnimacao);
            // The Yes button is only created and handed over here; no listener is added to it in
            // this method.
            Set(ui, "PainelExitGame", painel);
            Set(ui, "botaoExitGame", Botao("SimSair", painel));
        }

        /// <summary>A scrolling list (GridCentralUI): the item nearest the centre point shows its
        /// highlight. The arrows play Unity's ScrollRect: they drag the grid one item and, as its
        /// onValueChanged wired in the Inspector, call _ativar(true).</summary>
        private static void ListaDestaque(GameObject canvas)
        {
            // passo is both the spacing between items and the distance one arrow click moves the
            // grid.
            const float passo = 300f;
            GameObject raiz = Ui("ListaDestaque", canvas);
            GameObject centro = Ui("CentroLista", raiz);
            GameObject grade = Ui("GradeLista", raiz);
            for (int i = 1; i <= 3; i++)
            {
                GameObject item = Ui("Item" + i, grade);
                // The items sit at x = (i - 2) * 300, giving -300, 0 and 300, so Item2 starts at
                // the grid's origin.
                item.transform.localPosition = new Vector3((i - 2) * passo, 0f, 0f);
                Text destaque = Texto("Destaque-Item" + i, item, "item " + i);
                // Each element's highlight list holds just its own text.
                Set(item.AddComponent<GridCentralUI_Element>(), "habilitar", new List<GameObject> { destaque.gameObject });
            }
            GridCentralUI lista = raiz.AddComponent<GridCentralUI>();
            Set(lista, "list_grid", grade.transform);
            Set(lista, "ponto_central_list", centro.transform);
            // Left shifts the grid by +300. From the start, the items move to 0, 300 and 600, so
            // Item1 reaches the grid origin. _ativar(true) then runs after every shift.
            Botao("ListaEsquerda", raiz).onClick.AddListener(() => { grade.transform.localPosition += new Vector3(passo, 0f, 0f); lista._ativar(true); });
            Botao("ListaDireita", raiz).onClick.AddListener(() => { grade.transform.localPosition += new Vector3(-passo, 0f, 0f); lista._ativar(true); });
        }
    }
}
