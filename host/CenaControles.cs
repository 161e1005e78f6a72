// Keyboard and gamepad: ControleManage (kept across loads; a later copy destroys itself), the pad
// navigation of the scene's panels (MovimentUIController and its Panel components, put on the objects
// the scene's builder made, found by name).
using System.Collections.Generic;
using System.Linq;
using Quametra.Controler;
using Quametra.UI;
using Quametra.UI.Button;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>Runs after the scene's own builder.</summary>
        public static void Controles(string cena)
        {
            ControleManage controles = Obj("ControleManage").AddComponent<ControleManage>();
            controles._DontDestroyOnLoad = true;

            if (cena.StartsWith("fase"))
            {
                // Na partida o START pausa e volta.
                Navegacao("Partida", ("Partida", BotaoPad("ButtonPause", JoystickButton.COMMAND)));
            }
            else if (cena == Primeira)
            {
                NavegacaoMenu();
            }
        }

        /// <summary>
        /// The menu's screens: "Fases" (the stage list; START opens the settings, Y the shop),
        /// "Modos" (the modes of the chosen stage), "Configuracao" and "Loja".
        /// </summary>
        private static void NavegacaoMenu()
        {
            // O ponteiro anda de fase em fase e o A clica no jogar da fase.
            GameObject fases = Achar("Fases");
            SelectableListButton listaFases = fases.AddComponent<SelectableListButton>();
            listaFases._joystickButton = JoystickButton.A;
            listaFases._Content = new List<SelectableListButton.Content>();
            for (int n = 1; Achar("Jogar-Fase" + n) != null; n++)
            {
                listaFases._Content.Add(new SelectableListButton.Content
                {
                    _SelectContent = new[] { Achar("Jogar-Fase" + n) },
                    _Ancor = Achar("Fase" + n).GetComponent<RectTransform>(),
                    _offsetIndicator = new Vector2(0f, -60f)
                });
            }
            listaFases._Apointment = Ui("PonteiroFases", fases).GetComponent<RectTransform>();
            listaFases._IndicationPressButton = Dica("DicaFases", fases);
            // Começa desligada (a navegação a liga): o Start dela já lê o controle do jogador um.
            listaFases.enabled = false;

            // Os modos da fase escolhida, lado a lado; as setas só aparecem no modo do controle.
            GameObject painelModos = Achar("PainelModos");
            Scroll modos = painelModos.AddComponent<Scroll>();
            modos._joystickButton = JoystickButton.A;
            modos._Content = Enumerable.Range(0, painelModos.transform.childCount)
                .Select(i => painelModos.transform.GetChild(i).gameObject)
                .Where(o => o.GetComponent<ModoJogo>() != null)
                .Select(o => new Scroll.Content { _SelectContent = o, _selectBox = Ui("Selecao-" + o.name, o), _indication = Dica("Dica-" + o.name, o), _Botoes = new ButtonQuametra[0] })
                .ToList();
            modos._left = Botao("ModoEsquerda", painelModos);
            modos._right = Botao("ModoDireita", painelModos);
            modos._Button = new ButtonQuametra[0];
            modos._changeEvent = new UnityEvent();

            // Configurações: START abre (com o volume da música à mostra) e fecha; o direcional muda o
            // volume e B o esconde.
            GameObject volumeMusica = Achar("VolumeMusica");
            ButtonList engrenagem = BotaoPad("Engrenagem", JoystickButton.COMMAND);
            engrenagem._reverse = true;
            engrenagem._PanelSelect = new[] { "Configuracao", "Fases" };
            engrenagem._EnableObjects = new[] { volumeMusica };
            SliderQuametra volume = volumeMusica.AddComponent<SliderQuametra>();
            volume._PanelInBack = "Configuracao";
            volume._DisableObjects = new[] { volumeMusica };
            volume._EnableObjects = new GameObject[0];
            volume._indication = Dica("Dica-VolumeMusica", volumeMusica);

            // Loja: LB e RB trocam de aba, o direcional troca de idol, B fecha.
            GameObject painelLoja = Achar("PainelLoja");
            Tabs abas = painelLoja.AddComponent<Tabs>();
            abas._Content = new[] { "AbaInformacoes", "AbaCaracteristicas", "AbaSkins" }
                .Select(aba => new Tabs.Content { _SelectContent = Achar(aba), EnableObjects = new GameObject[0], DisableObjects = new GameObject[0] })
                .ToList();
            abas._indicationLeft = Dica("DicaAbaEsquerda", painelLoja);
            abas._indicationRight = Dica("DicaAbaDireita", painelLoja);

            MovimentUIController navegacao = Navegacao("Fases",
                ("Fases", listaFases), ("Fases", engrenagem), ("Fases", BotaoPad("AbrirLoja", JoystickButton.Y)),
                ("Modos", modos),
                ("Configuracao", engrenagem), ("Configuracao", volume),
                ("Loja", abas), ("Loja", BotaoPad("FecharLoja", JoystickButton.B)),
                ("Loja", BotaoPad("IdolEsquerda", JoystickButton.LEFT)), ("Loja", BotaoPad("IdolDireita", JoystickButton.RIGHT)));
            navegacao.ObjectsJoystickKeyBoard = new[] { modos._left.gameObject, modos._right.gameObject };

            // Ligados no Inspector: os botões que abrem e fecham um painel trocam a tela da navegação.
            foreach (var (botao, tela) in listaFases._Content.Select(c => (c._SelectContent[0].name, "Modos"))
                .Concat(new[] { ("FecharModos", "Fases"), ("AbrirLoja", "Loja"), ("FecharLoja", "Fases") }))
            {
                Button b = Achar(botao).GetComponent<Button>();
                b.onClick.AddListener(navegacao._CleanSelectPanel);
                b.onClick.AddListener(() => navegacao._ChoosenSelectPanel(tela));
            }
        }

        /// <summary>The navigation over the panels, each under its screen's name; the first screen on.</summary>
        private static MovimentUIController Navegacao(string inicial, params (string tela, Panel painel)[] paineis)
        {
            MovimentUIController navegacao = Obj("MovimentUIController").AddComponent<MovimentUIController>();
            navegacao._PanelContent = paineis.Select(p => new PanelContent { _NavigatorName = p.tela, _UIComponent = p.painel }).ToArray();
            navegacao._panelEnable = new List<string> { inicial };
            // Os ícones dos botões: [0] os do controle, [1] os do teclado.
            navegacao._spritesIndication = new[] { "pad", "teclado" }.Select(d => new SpriteIndication
            {
                A = new Sprite { name = d + "-A" }, B = new Sprite { name = d + "-B" }, X = new Sprite { name = d + "-X" },
                Y = new Sprite { name = d + "-Y" }, CommandStart = new Sprite { name = d + "-start" },
                TriggerRight = new Sprite { name = d + "-RT" }, TriggerLeft = new Sprite { name = d + "-LT" },
                BumperRight = new Sprite { name = d + "-RB" }, BumperLeft = new Sprite { name = d + "-LB" }
            }).ToArray();
            navegacao.ObjectsJoystickKeyBoard = new GameObject[0];
            navegacao.ObjectsMouseTouch = new GameObject[0];
            return navegacao;
        }

        /// <summary>A ButtonList on the builder's button NOME: the pad's button clicks it.</summary>
        private static ButtonList BotaoPad(string nome, JoystickButton botao)
        {
            ButtonList lista = Achar(nome).AddComponent<ButtonList>();
            lista._joystickButton = botao;
            lista._DisableObjects = new GameObject[0];
            lista._EnableObjects = new GameObject[0];
            return lista;
        }

        /// <summary>The icon of the button to press, next to what it acts on.</summary>
        private static Image Dica(string nome, GameObject pai)
        {
            return Ui(nome, pai).AddComponent<Image>();
        }
    }
}
