// Test harness: every test starts the game the way the host does (its builders, a fresh save folder)
// and drives it with the host's own actions.
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jogo
{
    public readonly StringWriter Saida = new StringWriter();
    public readonly Comandos Comandos;

    /// <summary>Starts the scene on a new save (or on the save folder given); a stage with the mode
    /// ("TIMEATTACK", "FAN_ATTACK", "INFINITE") and difficulty given, as the host's --modo/--dificuldade.</summary>
    public Jogo(string cena = Cenas.Primeira, bool desenvolvimento = false, string pastaSave = null, string modo = null, string dificuldade = null, Action opcoes = null)
    {
        NovoProcesso();
        // What this run starts with that a new process does not have (a host option, the idol chosen in a run before).
        opcoes?.Invoke();
        Engine.DevelopmentBuild = desenvolvimento;
        Application.persistentDataPath = pastaSave ?? Path.Combine(Path.GetTempPath(), "jogo-testes", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Program.Iniciar(cena, modo, dificuldade);
        Comandos = new Comandos(Saida);
    }

    /// <summary>
    /// What a new run of the program starts from. Engine.Reset destroys the objects without telling
    /// them, so the game's statics (the chosen idol, the volumes, the pad mode, the static events
    /// with the handlers of an earlier test's components) are put back as a new process has them.
    /// </summary>
    private static void NovoProcesso()
    {
        Engine.Reset();
        Cenas.SemSteam = false;
        UnityEngine.Random.InitState(1);
        ControladorIdol.nomeIdolEscolhida = Quametra.kawaiideathudesu.save.ArquivoSave.NomePrimeiraIdol;
        ControladorIdol.tipoIdolEscolhida = Quametra.kawaiideathudesu.save.ArquivoSave.TipoPrimeiraIdol;
        Quametra.Audio.AudioController.definindoVolumes = false;
        Quametra.UI.MovimentUIController.ControleJoystick = false;
        ControladorUI.eventoScores = null;
        ControladorUI.eventoKills = null;
        GameOver.eventoGameOver = null;
        GameOver.eventoGameScore = null;
        VitoriaPartida.eventoVitoria = null;
        Quametra.kawaiideathudesu.loja.LojaController.EventoComprarSkin = null;
        Quametra.kawaiideathudesu.loja.PersonagemController.comprarIdolEvento = null;
        Quametra.kawaiideathudesu.loja.PersonagemController.uparIdolEvento = null;
        Quametra.kawaiideathudesu.fase.FaseShop.definirScoreFase = null;
    }

    /// <summary>Runs the host's actions, one per line.</summary>
    public Jogo Fazer(params string[] acoes)
    {
        foreach (string acao in acoes) Comandos.Executar(acao);
        return this;
    }

    /// <summary>What the host's screen print shows now.</summary>
    public string Tela()
    {
        StringWriter tela = new StringWriter();
        Host.Tela.Imprimir(tela);
        return tela.ToString();
    }
}
