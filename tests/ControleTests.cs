// Keyboard and gamepad (issue 9): ControleManage's slots, the pad and keyboard actions in a match,
// the menu's navigation and the test objects, driven by the host's pad and key actions.
using System;
using System.IO;
using System.Linq;
using InControl;
using Quametra.Controler;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ControleTests
{
    /// <summary>
    /// Slot i of ControleManage's control list; every test here reads slot 0, which an attached pad
    /// or the keyboard fills.
    /// </summary>
    private static IControl Slot(int i) => ControleManage.Instance.Controls[i];

    /// <summary>
    /// The idol's Animator; the combo-1 and combo-2 bools show which strike of the combo is
    /// playing.
    /// </summary>
    private static Animator Animador => ControladorIdol.Instance.Animacoes.Animador;

    /// <summary>
    /// LadoIdol is true when the idol faces right, as the assertions after RB or RightArrow expect.
    /// </summary>
    private static bool ViradaParaDireita => ControladorIdol.Instance.Animacoes.LadoIdol;

    /// <summary>A match already running, with the skill's tutorial already seen.</summary>
    private static Jogo Partida()
    {
        // Opens fase1 in TIMEATTACK on Easy; the caller's actions then act on a match that is
        // already running.
        Jogo jogo = new Jogo("fase1", modo: "TIMEATTACK", dificuldade: "Easy");
        // With the flag still false, filling the magic would pause the match for the skill
        // tutorial; the skill checks below need it already seen.
        KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialEspecial = true;
        return jogo.Fazer("wait 2");
    }

    /// <summary>
    /// Fans that are dying can still be in the active list, so only those whose AcaoInimigo is not
    /// marked dead count as alive.
    /// </summary>
    private static int FasVivos() => EnemyController.Instance.FactoryInimigo.InimigosAtivos().Count(f => !f.GetComponent<AcaoInimigo>().InimigoMorto);

    /// <summary>
    /// Adds the idol's whole maximum magic power, cast to int, so that the skill can fire.
    /// </summary>
    private static void EncherMagia() => ControladorIdol.Instance.acrescentarPoderMagico((int)ControladorIdol.Instance.getIdol().MaximoPoderMagico);

    /// <summary>Runs the actions and returns what the game logged meanwhile.</summary>
    private static string Log(Jogo jogo, params string[] acoes)
    {
        // Console.Out is swapped for a StringWriter, so the game's console logging during the
        // actions is captured.
        TextWriter antes = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // The finally block restores the old writer even if an action throws, so later tests keep
        // logging to the real console.
        try { jogo.Fazer(acoes); }
        finally { Console.SetOut(antes); }
        return log.ToString();
    }

    [Fact]
    public void PadLigadoNaPartidaAtacaDosDoisLadosUsaAHabilidadeESoltaAoDesligar()
    {
        Jogo jogo = Partida().Fazer("pad attach");
        // Attaching the pad puts its InputDevice, named "Pad 1", into slot 0.
        Assert.Equal("Pad 1", ((InputDevice)Slot(0).DeviceId).Name);

        jogo.Fazer("pad press RB", "pad release RB");
        Assert.True(ViradaParaDireita);
        Assert.True(Animador.GetBool("combo-1"));
        // The 0.3 s wait keeps the second strike inside the combo's time, so it plays combo-2
        // facing left; compare the 0.7 s wait in the keyboard test, which restarts the combo.
        jogo.Fazer("wait 0.3", "pad press LB", "pad release LB");
        Assert.False(ViradaParaDireita);
        Assert.True(Animador.GetBool("combo-2"));

        // A habilidade (com a magia cheia) evapora os fãs.
        jogo.Fazer("pad press A", "pad release A");
        // With magic not yet full, A leaves the fans alive.
        Assert.NotEqual(0, FasVivos());
        EncherMagia();
        jogo.Fazer("pad press A", "pad release A");
        Assert.Equal(0, FasVivos());

        // RB and the stick are held when the pad detaches, so the test checks that detaching
        // releases the bumper, empties the slot and drops player 1's association.
        jogo.Fazer("pad press RB", "pad stick 1 0");
        Assert.True(Slot(0).BumperRight);
        Assert.True(Entrada.GetInstance().MoveRight);
        jogo.Fazer("pad detach");
        Assert.False(Slot(0).BumperRight);
        Assert.Null(Slot(0).DeviceId);
        Assert.Null(ControleManage.Instance.AssociationControl(Player.PLAYER1));

        // Desligado com o direcional inclinado, o pad ligado de novo ainda move.
        jogo.Fazer("pad attach", "pad stick 1 0");
        Assert.True(Entrada.GetInstance().MoveRight);
    }

    [Fact]
    public void TecladoFazAsMesmasAcoesPelosSeusBotoes()
    {
        // A keystroke alone sets slot 0 to the keyboard type.
        Jogo jogo = Partida().Fazer("key RightArrow");
        Assert.Equal(TypeControl.KEYBOARD, Slot(0).typeControl);
        Assert.True(ViradaParaDireita);
        Assert.True(Animador.GetBool("combo-1"));
        // a strike after the combo's time is up starts the combo again
        jogo.Fazer("wait 0.7", "key LeftArrow");
        Assert.False(ViradaParaDireita);
        Assert.False(Animador.GetBool("combo-2"));

        EncherMagia();
        Assert.NotEqual(0, FasVivos());
        jogo.Fazer("key Space");
        Assert.Equal(0, FasVivos());
        // Escape opens the pause panel.
        jogo.Fazer("key Escape");
        Assert.Contains("[painel] PainelPause", jogo.Tela());
    }

    [Fact]
    public void NoMenuODirecionalMoveASelecaoEOAConfirma()
    {
        // The flag is static, so it would keep any value an earlier test left; it is cleared
        // before the menu scene is built.
        MovimentUIController.ControleJoystick = false;
        // RIGHT moves the focus onto the Fases list, whose selection starts at item 0.
        Jogo jogo = new Jogo().Fazer("pad attach", "pad press RIGHT", "pad release RIGHT", "wait 0.3");
        SelectableListButton fases = Engine.LiveObjects.Single(o => o.name == "Fases").GetComponent<SelectableListButton>();
        Assert.Equal(0, fases._indexContent);

        // Tilting the stick right and centring it moves the selection to item 1, and A there does
        // not open the modes panel.
        jogo.Fazer("pad stick 1 0", "pad stick 0 0", "wait 0.3", "pad press A", "pad release A");
        Assert.Equal(1, fases._indexContent);
        Assert.DoesNotContain("[painel] PainelModos", jogo.Tela());

        // Back on item 0, A opens PainelModos; a further A, after a 1 s wait, loads fase1.
        jogo.Fazer("pad press LEFT", "pad release LEFT", "wait 0.3", "pad press A", "pad release A");
        Assert.Contains("[painel] PainelModos", jogo.Tela());
        jogo.Fazer("wait 0.3", "pad press A", "pad release A", "wait 1");
        Assert.Equal("fase1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NaListaDeFasesOBotaoEscolhidoEOQueClica()
    {
        Jogo jogo = new Jogo().Fazer("pad attach", "pad press RIGHT", "pad release RIGHT", "wait 0.3");
        // After the list's button is set to X, A no longer clicks the chosen item and X does.
        Engine.LiveObjects.Single(o => o.name == "Fases").GetComponent<SelectableListButton>()._joystickButton = JoystickButton.X;

        jogo.Fazer("pad press A", "pad release A", "wait 0.3");
        Assert.DoesNotContain("[painel] PainelModos", jogo.Tela());
        jogo.Fazer("pad press X", "pad release X");
        Assert.Contains("[painel] PainelModos", jogo.Tela());
    }

    [Fact]
    public void LojaReabertaMostraAAbaEmQueOPadFicou()
    {
        Jogo jogo = new Jogo().Fazer("pad attach", "pad press Y", "pad release Y", "wait 0.3");
        // Cada aba liga o seu painel e desliga os outros.
        string[] paineis = { "PainelInformacoes", "PainelCaracteristicas", "PainelSkins" };
        Tabs abas = Engine.LiveObjects.Single(o => o.name == "PainelLoja").GetComponent<Tabs>();
        for (int i = 0; i < paineis.Length; i++)
        {
            // Each tab enables its own panel; the Contains filter keeps the disable list to the
            // other two shop panels.
            abas._Content[i].EnableObjects = Engine.LiveObjects.Where(o => o.name == paineis[i]).ToArray();
            abas._Content[i].DisableObjects = Engine.LiveObjects.Where(o => o.name != paineis[i] && paineis.Contains(o.name)).ToArray();
        }

        // Y, then RB to move to the next tab, B, then Y to reopen; each 1.5 s wait lets a
        // transition finish, and the reopened shop must show the second tab.
        jogo.Fazer("pad press Y", "pad release Y", "wait 1.5", "pad press RB", "pad release RB", "pad press B", "pad release B", "wait 1.5", "pad press Y", "pad release Y", "wait 1.5");
        Assert.Contains("[painel] PainelCaracteristicas", jogo.Tela());
        Assert.DoesNotContain("[painel] PainelInformacoes", jogo.Tela());
    }

    [Fact]
    public void CenaDeTesteLogaOPadOEixoEOsUpdates()
    {
        Jogo jogo = new Jogo("teste");
        string inicio = Log(jogo, "frames 1");
        // Without a pad, the test scene logs that player 1 has no control.
        Assert.Contains("Nenhum Controle disponível para o player PLAYER1", inicio);
        Assert.Contains("Update", inicio);

        string log = Log(jogo, "pad attach", "pad press A", "pad stick -1 0");
        Assert.Contains("Horizontal :-1", log);
        // From the first "Horizontal :-1" onward the missing-control message no longer appears.
        Assert.DoesNotContain("Nenhum Controle", log.Substring(log.IndexOf("Horizontal :-1")));
        Renderer cubo = Engine.LiveObjects.Single(o => o.name == "Cubo").GetComponent<Renderer>();
        // Pressing A turns the cube green.
        Assert.Equal(Color.green, cubo.material.color);

        // unplugging the pad centres the stick
        Assert.Contains("Horizontal :0\n", Log(jogo, "pad detach", "frames 1"));
    }
}
