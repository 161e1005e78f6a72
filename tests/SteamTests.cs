// Steam (issue 10): achievements and leaderboards through SteamAchievements and SteamRank, on the
// Steamworks stand-in (which the engine's Reset empties).
using System;
using System.Linq;
using Host;
using Quametra.kawaiideathudesu.fase;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.loja;
using Quametra.Steam;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests of achievements and leaderboards read SteamUserStats directly and the host's print, which
/// has a "[steam]" line for achievements.
/// </summary>
public class SteamTests
{
    /// <summary>
    /// SemSteam is set inside opcoes because Jogo's reset puts it back to false before opcoes runs.
    /// Stage scenes also mark the special tutorial as seen, so it does not interrupt the match.
    /// </summary>
    private static Jogo Novo(string cena = Cenas.Primeira, bool desenvolvimento = false, string modo = null, bool semSteam = false)
    {
        Jogo jogo = new Jogo(cena, desenvolvimento, modo: modo, opcoes: () => Cenas.SemSteam = semSteam).Fazer("frames 1");
        if (cena != Cenas.Primeira) KawaiiAutoSave.Instance.kawaiiSaveFile.viuTutorialEspecial = true;
        return jogo;
    }

    private static Quametra.save.Level Fase1 => KawaiiAutoSave.Instance.kawaiiSaveFile.levels[0];

    /// <summary>Hits the nearest fan in reach until that many kills, then lets the fans win.</summary>
    private static void LutarEPerder(Jogo jogo, int kills)
    {
        // Kills are read from the HUD's ControladorUI. The idol fights for up to 120 seconds to
        // reach the count, then the test waits up to 60 seconds without striking until the game
        // over panel appears.
        ControladorUI ui = Tela.Achar<ControladorUI>("HUD");
        FaseTests.Lutar(jogo, 120, () => ui.Kills >= kills);
        FaseTests.Esperar(jogo, 60, () => Tela.Achar<Transform>("PainelGameOver") != null);
        Assert.Contains("[painel] PainelGameOver", jogo.Tela());
    }

    [Fact]
    public void PartidaCompraEEvolucaoDesbloqueiamConquistasNosLimites()
    {
        Jogo jogo = Novo("fase1", desenvolvimento: true, modo: "INFINITE");
        // This test's own low thresholds (the Steam objects keep them across loads): 3 kills, score 5, one stage
        // in the save, level 2, one skin.
        Achiviments limites = Tela.Achar<SteamAchievements>("SteamAchievements")._Achiviments;
        // Cenas.Set writes each threshold by field name into the object that the scenes keep. The
        // achievement names keep their own wording even though the thresholds are lower, and one
        // achievement stays locked.
        foreach ((string campo, int valor) in new[] { ("kawaiiSheReapedSouls", 3), ("Score_365Indies", 5), ("numeroFases", 1), ("nivelMaximo", 2), ("EstilistaSkins", 1) })
            Cenas.Set(limites, campo, valor);
        LutarEPerder(jogo, 3);
        Assert.Contains("Kawaii! She reaped 20 souls", SteamUserStats.UnlockedAchievements);
        Assert.Contains("365 Indies", SteamUserStats.UnlockedAchievements);
        Assert.Contains("Death is Winged", SteamUserStats.UnlockedAchievements);
        Assert.DoesNotContain("Kawaii Deathuuuu", SteamUserStats.UnlockedAchievements);

        // In the menu, one evolution reaches the lowered level threshold of 2, and buying Suu
        // unlocks her own achievement.
        jogo.Fazer("click ButtonMenu", "wait 2", "click AddSouls", "click Evoluir-Emmy");
        Assert.Contains("I Comeback from Dead!", SteamUserStats.UnlockedAchievements);
        jogo.Fazer("click IdolDireita", "click Comprar-Suu", "click Sim-Suu");
        Assert.Contains("Cute Loli, Hum?", SteamUserStats.UnlockedAchievements);

        // Stylist: the threshold counts one purchase, the next one unlocks.
        jogo.Fazer("click AbrirLoja", "click AbaSkins", "click ComprarSkin-Suu-SKIN1");
        Assert.DoesNotContain("Stylist", SteamUserStats.UnlockedAchievements);
        jogo.Fazer("click IdolEsquerda", "click ComprarSkin-Emmy-SKIN1");
        Assert.Contains("| Stylist", jogo.Tela());
    }

    [Fact]
    public void GameOverInfinitoGuardaOMelhorNoPlacarEASelecaoDeFasesOBaixa()
    {
        Jogo jogo = Novo("fase1", modo: "INFINITE");
        LutarEPerder(jogo, 3);
        // The best score of the first game, kept for comparison after the local copy is wiped.
        int melhor = Fase1.scoreInfinity;
        Assert.True(melhor > 0);

        // A worse game, then this machine's save loses its best: the board still holds it.
        jogo.Fazer("click ButtonJogarNovamente", "wait 1");
        // A game with 0 kills cannot beat the first. Setting the local best to 0 then leaves the
        // leaderboard as its only holder, so the menu's download must restore it.
        LutarEPerder(jogo, 0);
        Fase1.scoreInfinity = 0;
        jogo.Fazer("click ButtonMenu", "wait 2");

        Assert.Contains("== cena personagem", jogo.Tela());
        Assert.Equal(melhor, Fase1.scoreInfinity);
    }

    [Fact]
    public void OPrimeiroMenuDaExecucaoBaixaOScoreQueOPlacarJaTem()
    {
        // stage 1's board holds 700 from an earlier run
        Jogo jogo = new Jogo(opcoes: () =>
        {
            // This runs after the engine reset, so the board entry is present before the menu
            // starts. Three frames give the menu time to download it into the save.
            SteamUserStats.FindLeaderboard("sapporo");
            SteamUserStats.UploadLeaderboardScore(new SteamLeaderboard_t(1), ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, 700, null, 0);
        }).Fazer("frames 3");
        Assert.Equal(700, Fase1.scoreInfinity);
    }

    [Fact]
    public void ConquistasQueNaoFicamEntreCenasSaemDosEventos()
    {
        // A scene whose achievements object is not kept across loads; the menu's own takes its place.
        Jogo jogo = new Jogo("conquistas-da-cena", desenvolvimento: true, opcoes: () => SceneManager.AddBuilder("conquistas-da-cena", () =>
        {
            // The builder adds the persistent objects and this scene's Steam objects, then turns
            // off DontDestroyOnLoad for the achievements. Loading the menu then destroys that
            // object, and the menu's own takes its place.
            Cenas.Persistentes();
            Cenas.Steam("conquistas-da-cena");
            Cenas.Achar("SteamAchievements").GetComponent<SteamAchievements>()._DontDestroyOnLoad = false;
        }));
        SceneManager.LoadScene("personagem");
        jogo.Fazer("wait 2", "click AddSouls", "click AbrirLoja", "click AbaSkins", "click IdolDireita", "click IdolEsquerda", "click ComprarSkin-Emmy-SKIN1");

        // one purchase, counted once
        Assert.Equal(1, KawaiiAutoSave.Instance.kawaiiSaveFile.achiviments.skinComprada);
    }

    [Fact]
    public void SemSteamManagerOsComponentesSeDesligamEOJogoSegue()
    {
        // K and U are pressed even though no Steam manager is running; the match must go on and
        // save its infinite score.
        Jogo jogo = Novo("fase1", desenvolvimento: true, modo: "INFINITE", semSteam: true).Fazer("key K", "key U");

        // The achievements object is destroyed, while exactly one SteamRank object stays, only
        // inactive.
        Assert.DoesNotContain(Engine.LiveObjects, o => o.GetComponent<SteamAchievements>() != null);
        Assert.False(Engine.LiveObjects.Single(o => o.GetComponent<SteamRank>() != null).activeSelf);

        LutarEPerder(jogo, 3);
        Assert.True(Fase1.scoreInfinity > 0);
        jogo.Fazer("click ButtonMenu", "wait 2");
        Assert.Contains("== cena personagem", jogo.Tela());
        Assert.Contains("[steam] conquistas: nenhuma", jogo.Tela());
    }

    [Fact]
    public void TeclasDeDesenvolvimentoConcedemTravamEEnviamScore()
    {
        // In development, K unlocks an achievement, C clears all of them again, and U sends a
        // score of 1000 to the board.
        Jogo jogo = Novo(desenvolvimento: true).Fazer("key K");
        Assert.Contains("Brain Collector Lv1", SteamUserStats.UnlockedAchievements);

        jogo.Fazer("key C", "key U");
        Assert.Contains("[steam] conquistas: nenhuma", jogo.Tela());

        // The stage select, opened again, downloads the 1000 sent by U.
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 3");
        Assert.Equal(1000, Fase1.scoreInfinity);
    }

    [Fact]
    public void ForaDoBuildDeDesenvolvimentoAsTeclasNaoFazemNada()
    {
        // Without the development build neither key has any effect, so nothing is unlocked and the
        // menu downloads no score.
        Jogo jogo = Novo().Fazer("key K", "key U");
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 3");

        Assert.Empty(SteamUserStats.UnlockedAchievements);
        Assert.Equal(0, Fase1.scoreInfinity);
    }
}
