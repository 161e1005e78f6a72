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
    public Jogo(string cena = Cenas.Primeira, bool desenvolvimento = false, string pastaSave = null, string modo = null, string dificuldade = null)
    {
        Engine.Reset();
        Engine.DevelopmentBuild = desenvolvimento;
        Application.persistentDataPath = pastaSave ?? Path.Combine(Path.GetTempPath(), "kdd-testes", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Program.Iniciar(cena, modo, dificuldade);
        Comandos = new Comandos(Saida);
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
