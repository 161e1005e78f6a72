// Issue 3 (core): AnimacaoGui and GridCentralUI in the menu; the match messages through the classes that
// send them (PauseButton, GameOver) and hear them: every QuametraBehaviour of the stage hears the message,
// also the spawn points EnemyController clones after "comecar" (its intensity window); the game over is
// played here, FaseTests plays the victory and the pause.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Quametra;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.save;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
    [Fact]
    public void Sair_PrimeiroCliqueAbreOPainelEOsSeguintesRevertem()
    {
        Jogo jogo = new Jogo();
        Assert.DoesNotContain("PainelExitGame", jogo.Tela());
        jogo.Fazer("click AbrirSair", "wait 1");
        Assert.Contains("[painel] PainelExitGame", jogo.Tela());
        jogo.Fazer("click NaoSair", "wait 1");
        Assert.DoesNotContain("PainelExitGame", jogo.Tela());
        jogo.Fazer("click AbrirSair", "wait 1");
        Assert.Contains("[painel] PainelExitGame", jogo.Tela());
    }

    [Fact]
    public void ListaDestaque_SoOItemMaisPertoDoCentroMostraOsExtras()
    {
        Jogo jogo = new Jogo();
        Assert.Equal(new[] { "Destaque-Item2" }, Destaques(jogo));
        jogo.Fazer("click ListaDireita");
        Assert.Equal(new[] { "Destaque-Item3" }, Destaques(jogo));
        jogo.Fazer("click ListaEsquerda", "click ListaEsquerda");
        Assert.Equal(new[] { "Destaque-Item1" }, Destaques(jogo));
    }

    [Fact]
    public void Pausar_ChegaATodosInclusiveAosPontosClonadosDepoisDoComecar()
    {
        Jogo jogo = PartidaComClones("Easy").Fazer("wait 2.5");
        List<SpawnerEnemy> clones = Clones();
        Assert.NotEmpty(clones);
        // criados depois do "comecar", já spawnaram
        Assert.All(clones, c => Assert.True(Campo(c, typeof(SpawnerEnemy), "criouInimigo")));

        jogo.Fazer("click ButtonPause");
        Assert.All(Todos(), q => Assert.True(Campo(q, typeof(QuametraBehaviour), "partidaPausada"), q.GetType().Name + " " + q.name));
        int fas = EnemyController.Instance.FactoryInimigo.InimigosAtivos().Count;
        jogo.Fazer("wait 4");
        Assert.Equal(fas, EnemyController.Instance.FactoryInimigo.InimigosAtivos().Count);
    }

    [Fact]
    public void Acabar_SemVidaGameOverEncerraAPartidaDeTodosSomaAsKillsEContaUmaPartida()
    {
        Jogo jogo = PartidaComClones("Hard");
        FaseTests.Lutar(jogo, 6, () => Host.Tela.Achar<Text>("TextKill").text != "0");
        FaseTests.Esperar(jogo, 20, () => Host.Tela.Achar<Transform>("PainelGameOver") != null);
        string tela = jogo.Tela();
        Assert.Contains("[slider] SliderForcaVital: 0 de 100", tela);
        Assert.DoesNotContain("PainelVitoria", tela);
        Assert.NotEmpty(Clones());
        Assert.All(Todos(), q => Assert.True(Campo(q, typeof(QuametraBehaviour), "partidaAcabou"), q.GetType().Name + " " + q.name));

        // the kills are the souls won; one match played, not won
        int kills = int.Parse(Host.Tela.Achar<Text>("TextKill").text);
        Assert.True(kills > 0);
        ArquivoSave save = KawaiiAutoSave.Instance.kawaiiSaveFile;
        Assert.Equal(kills, save.RecuperarSoulsDisponiveis());
        Assert.Equal(1, save.levels[0].vezesJogadas);
        Assert.False(save.levels[0].completed);

        // no fan comes any more, not even from the clones

        jogo.Fazer("wait 4");
        Assert.All(Clones(), c => Assert.True(c.gameObject.activeInHierarchy));
        Assert.Empty(EnemyController.Instance.FactoryInimigo.InimigosAtivos());
        Assert.Contains("[botão] ButtonPause (desligado)", jogo.Tela());
    }

    private static string[] Destaques(Jogo jogo)
    {
        return jogo.Tela().Split('\n').Where(l => l.StartsWith("[texto] Destaque-")).Select(l => l.Substring(8, l.IndexOf(':') - 8)).ToArray();
    }

    /// <summary>A timed match whose intensity window (3 to 7 seconds left) makes EnemyController clone
    /// its active spawn points mid-match.</summary>
    private static Jogo PartidaComClones(string dificuldade)
    {
        Jogo jogo = new Jogo("fase1", modo: "TIMEATTACK", dificuldade: dificuldade);
        EnemyController._enemyStructConfig.timeIntensityBegin = 3f;
        EnemyController._enemyStructConfig.timeIntensityFinish = 7f;
        return jogo;
    }

    private static List<SpawnerEnemy> Clones()
    {
        return Todos().OfType<SpawnerEnemy>().Where(s => s.name.EndsWith("(Clone)")).ToList();
    }

    private static List<QuametraBehaviour> Todos()
    {
        return Engine.LiveObjects.SelectMany(o => o.GetComponents<QuametraBehaviour>()).ToList();
    }

    private static bool Campo(object alvo, Type tipo, string nome)
    {
        return (bool)tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(alvo);
    }
}
