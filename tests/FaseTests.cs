// The stage scene (issue 5): each job of the match through the host's actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.save;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FaseTests
{
    /// <summary>
    /// The live save file of the running game, read after each match.
    /// </summary>
    private static ArquivoSave Save => KawaiiAutoSave.Instance.kawaiiSaveFile;

    private static Jogo Partida(string modo, string dificuldade, bool viuTutorialEspecial = true)
    {
        // One frame is played before the flag is set.
        Jogo jogo = new Jogo("fase1", modo: modo, dificuldade: dificuldade).Fazer("frames 1");
        // while not seen, the skill tutorial pauses the match when the magic is full
        Save.viuTutorialEspecial = viuTutorialEspecial;
        return jogo;
    }

    /// <summary>
    /// The factory's active fans, dying ones included.
    /// </summary>
    private static List<GameObject> Fas() => EnemyController.Instance.FactoryInimigo.InimigosAtivos();

    // The fan a strike on that side hits (the nearest active one), if it can be hit (collider on: neither
    // dying nor leaping) and is within reach.
    private static GameObject Alvo(int lado)
    {
        // Side 1 means positive x, so it picks the nearest fan on the right; side -1 picks the
        // nearest on the left.
        GameObject fa = Fas().Where(f => Math.Sign(f.transform.position.x) == lado).OrderBy(f => Math.Abs(f.transform.position.x)).FirstOrDefault();
        // A collider that is off means the fan is dying or leaping; 3.4 units is the reach these
        // tests use.
        return fa != null && fa.GetComponent<Collider2D>().enabled && Math.Abs(fa.transform.position.x) < 3.4f ? fa : null;
    }

    /// <summary>
    /// The nearer of the two sides' targets, or null when neither side has one.
    /// </summary>
    private static GameObject Alvo() => new[] { Alvo(1), Alvo(-1) }.Where(f => f != null).OrderBy(f => Math.Abs(f.transform.position.x)).FirstOrDefault();

    /// <summary>
    /// On a 1280x720 screen, x 1000 is right of the centre and 280 is left, so a click lands on the
    /// fan's side.
    /// </summary>
    private static string Clique(GameObject fa) => fa.transform.position.x > 0 ? "mouse 1000 360" : "mouse 280 360";

    internal static int IconesCheios(GameObject fa)
    {
        // The icons are children of the fan's child named "Vidas".
        Transform vidas = Enumerable.Range(0, fa.transform.childCount).Select(fa.transform.GetChild).First(t => t.name == "Vidas");
        // A null sprite counts as not full.
        return Enumerable.Range(0, vidas.childCount).Count(i => vidas.GetChild(i).GetComponent<SpriteRenderer>().sprite?.name == "vida-cheia");
    }

    /// <summary>
    /// Null when no Text of that name is on screen.
    /// </summary>
    private static string Texto(string nome) => Host.Tela.Achar<Text>(nome)?.text;

    // As a player: clicks on the side of the nearest fan whenever one is within reach.
    internal static void Lutar(Jogo jogo, float segundos, Func<bool> ate = null)
    {
        // The condition is checked before each step, and a null ate fights for the whole time;
        // each click is followed by 0.22 s before the next one.
        for (double fim = Time.unscaledTime + segundos; Time.unscaledTime < fim && (ate == null || !ate());)
        {
            GameObject alvo = Alvo();
            if (alvo == null) jogo.Fazer("wait 0.1");
            else jogo.Fazer(Clique(alvo), "wait 0.22");
        }
    }

    internal static void Esperar(Jogo jogo, float segundos, Func<bool> ate)
    {
        // Polls every 0.1 s until ate holds or time runs out; a timeout shows up only as the
        // caller's later assertion failing.
        for (double fim = Time.unscaledTime + segundos; Time.unscaledTime < fim && !ate();) jogo.Fazer("wait 0.1");
    }

    [Fact]
    public void TimeAttack_FasChegamApanhamMorremEVitoriaSomaSoulsESalvaAFase()
    {
        Jogo jogo = Partida("TIMEATTACK", "Easy");
        // No fan has appeared yet at 0.5 s, and by 1.1 s there are two.
        jogo.Fazer("wait 0.5");
        Assert.Empty(Fas());
        jogo.Fazer("wait 0.6");
        List<GameObject> fas = Fas();
        Assert.Equal(2, fas.Count);
        float[] antes = fas.Select(f => Math.Abs(f.transform.position.x)).ToArray();
        jogo.Fazer("wait 0.5");
        // Indexes line up because the same list is read both times; each fan gets more than 0.5
        // units closer in 0.5 s.
        Assert.All(fas.Select((f, i) => antes[i] - Math.Abs(f.transform.position.x)), andou => Assert.True(andou > 0.5f));

        // the arrow of that side turns the idol and strikes the nearest fan: it loses an icon and recoils
        // (a fan that is not the girl, who may dodge)
        Func<GameObject> semDesvio = () => new[] { Alvo(1), Alvo(-1) }.FirstOrDefault(f => f != null && f.GetComponent<AcaoMeninaFa>() == null);
        Esperar(jogo, 6, () => semDesvio() != null);
        GameObject alvo = semDesvio();
        bool direita = alvo.transform.position.x > 0;
        int icones = IconesCheios(alvo);
        float distancia = Math.Abs(alvo.transform.position.x);
        jogo.Fazer(direita ? "key RightArrow" : "key LeftArrow");
        // Facing right is a y rotation of 180 degrees, facing left is 0.
        Assert.Equal(direita ? 180f : 0f, ControladorIdol.Instance.getIdol().transform.eulerAngles.y, 1);
        Assert.Equal(icones - 1, IconesCheios(alvo));
        // The fan hit is knocked back, farther from the idol.
        Assert.True(Math.Abs(alvo.transform.position.x) > distancia);

        // a dead fan leaves a ghost and blood; the kill shows on the HUD
        Lutar(jogo, 5, () => Texto("TextKill") != "0");
        Assert.Equal("1", Texto("TextKill"));
        Assert.Contains(Engine.LiveObjects, o => o.name == "Fantasma(Clone)" && o.activeSelf);
        Assert.Contains(Engine.LiveObjects, o => o.name == "Sangue(Clone)" && o.activeSelf);

        // Fights for up to 12 s toward the victory panel, then waits up to 10 s more for it
        // without fighting.
        Lutar(jogo, 12, () => Host.Tela.Achar<Transform>("PainelVitoria") != null);
        Esperar(jogo, 10, () => Host.Tela.Achar<Transform>("PainelVitoria") != null);
        // The extra 4 s give the end of the match time to settle before the HUD and the save are
        // read.
        jogo.Fazer("wait 4");
        int kills = int.Parse(Texto("TextKill"));
        Assert.Contains("[painel] PainelVitoria", jogo.Tela());
        Assert.Contains("[texto] TextSouls: " + kills, jogo.Tela());
        Assert.Equal(kills, Save.RecuperarSoulsDisponiveis());
        Assert.True(Save.levels[0].completed);
        Assert.Equal(1, Save.levels[0].vezesVencidas);
        Assert.Equal(1, Save.levels[0].vezesJogadas);
        // The save written to persistentDataPath under the save's identifier holds the win count.
        Assert.Contains("\"vezesVencidas\":1", File.ReadAllText(Path.Combine(Application.persistentDataPath, KawaiiAutoSave.Instance.Identifier)));
    }

    [Fact]
    public void FanAttack_UmPontoPorVezTemAConfiguracaoOLiberadoVoltaAOndaNormalEVitoriaGuardaCaveiras()
    {
        Jogo jogo = Partida("FAN_ATTACK", "Medium").Fazer("wait 1.5");
        WaveSetting fanAttack = Host.Tela.Achar<WaveSetting>("SettingFanAttack");
        // A snapshot, taken at 1.5 s, of the spawn points active at that moment.
        List<SpawnerEnemy> pontos = Engine.LiveObjects.Select(o => o.GetComponent<SpawnerEnemy>()).Where(s => s != null && s.gameObject.activeInHierarchy).ToList();
        List<string> donos = new List<string>();
        Lutar(jogo, 40, () =>
        {
            // one rotation loop on this stage: while the clock runs, exactly one point holds the setting and spawns with it
            if (EnemyController.Instance.TimeInMatch > 0f)
            {
                // Assert.Single fails on zero owners and on more than one, so ownership is
                // exclusive.
                SpawnerEnemy dono = Assert.Single(pontos, s => s.CustomSettingFanAttack);
                Assert.Same(fanAttack, dono.WaveSettingAtual);
                Assert.All(pontos.Where(s => s != dono), s => Assert.NotSame(fanAttack, s.WaveSettingAtual));
                // Records each change of owner; more than three entries show that the setting
                // rotates among the points.
                if (donos.LastOrDefault() != dono.name) donos.Add(dono.name);
            }
            return Host.Tela.Achar<Transform>("PainelVitoria") != null;
        });
        Assert.True(donos.Count > 3);

        jogo.Fazer("wait 3.5");
        // 40 of 100 left: one skull
        Assert.Equal(40f, ControladorIdol.Instance.getIdol().ForcaVital);
        Assert.Equal(1, Save.levels[0].estrelasShowMode);
        // The container named "Caveiras" is excluded; only skull children whose "ativar" is set
        // count.
        Assert.Equal(1, Engine.LiveObjects.Count(o => o.name.StartsWith("Caveira") && o.name != "Caveiras" && o.GetComponent<Animator>().GetBool("ativar")));
    }

    [Fact]
    public void Infinito_ComboPontuaRelogioSobeFasAceleramDificuldadeSobeEMelhorScoreSalvo()
    {
        Jogo jogo = Partida("INFINITE", "Easy");
        // consecutive hits raise the combo multiplier and the score
        Lutar(jogo, 10, () => Texto("TextMultiplicador") != "x1");
        Assert.Equal("x2", Texto("TextMultiplicador"));
        Assert.True(int.Parse(Texto("TextScore")) >= 5);

        // a fan that reaches the idol hurts it and breaks the combo
        float vida = ControladorIdol.Instance.getIdol().ForcaVital;
        Esperar(jogo, 10, () => ControladorIdol.Instance.getIdol().ForcaVital < vida);
        Assert.Equal("x1", Texto("TextMultiplicador"));

        // the clock counts up past the match time; fans speed up; the difficulty climbs
        Lutar(jogo, 15, () => EnemyController.Instance.TimeInMatch > 13f);
        Assert.True(EnemyController.Instance.TimeInMatch > 13f);
        // Four speed-ups of 1.2 each: 1.2^4 = 2.0736.
        Assert.Equal(1.2f * 1.2f * 1.2f * 1.2f, EnemyController.Instance.Modificador, 3);
        Assert.Equal(DificuldadeShow.Hard, EnemyController._enemyLevel);
        // At Hard there are four active spawn points.
        Assert.Equal(4, Engine.LiveObjects.Count(o => o.GetComponent<SpawnerEnemy>() != null && o.activeInHierarchy));

        Esperar(jogo, 30, () => Host.Tela.Achar<Transform>("PainelGameOver") != null);
        // The best score saved equals the score on the HUD at game over.
        Assert.Equal(int.Parse(Texto("TextScore")), Save.levels[0].scoreInfinity);
    }

    [Fact]
    public void MeninaFa_AsVezesDesviaPulandoParaOPontoDeTras()
    {
        Jogo jogo = Partida("INFINITE", "Easy");
        bool desviou = false;
        for (double fim = Time.unscaledTime + 40; Time.unscaledTime < fim && !desviou;)
        {
            GameObject alvo = Alvo();
            // Other fans are struck out of the way, so that the girl becomes the nearest target.
            if (alvo == null || alvo.GetComponent<AcaoMeninaFa>() == null)
            {
                jogo.Fazer(alvo == null ? "wait 0.1" : Clique(alvo), "wait 0.22");
                continue;
            }
            int icones = IconesCheios(alvo);
            float x = Math.Abs(alvo.transform.position.x);
            // Child 1 marks where her leap ends; its distance is taken before the strike.
            float pulo = Math.Abs(alvo.transform.GetChild(1).position.x);
            jogo.Fazer(Clique(alvo));
            // If "pulotras" is not set she took the hit instead of dodging, and the loop tries
            // again.
            if (!alvo.GetComponent<Animator>().GetBool("pulotras"))
            {
                jogo.Fazer("wait 0.22");
                continue;
            }
            desviou = true;
            // A dodge costs no icon, and the collider stays off during the leap.
            Assert.Equal(icones, IconesCheios(alvo));
            Assert.False(alvo.GetComponent<Collider2D>().enabled);
            // Gives the leap up to 60 frames to end.
            for (int i = 0; i < 60 && !alvo.GetComponent<Collider2D>().enabled; i++) jogo.Fazer("frames 1");
            Assert.True(alvo.GetComponent<Collider2D>().enabled);
            Assert.True(Math.Abs(alvo.transform.position.x) > x + 1.5f);
            // She lands more than 1.5 units farther away, at the leap point's distance.
            Assert.Equal(pulo, Math.Abs(alvo.transform.position.x), 1);
        }
        Assert.True(desviou);
    }

    [Fact]
    public void Pausa_ParaFasESpawnEAbrePainelEVoltaAoClicarDeNovo()
    {
        Jogo jogo = Partida("TIMEATTACK", "Easy").Fazer("wait 2");
        jogo.Fazer("click ButtonPause");
        Assert.Contains("[painel] PainelPause", jogo.Tela());
        List<GameObject> fas = Fas();
        float[] posicoes = fas.Select(f => f.transform.position.x).ToArray();
        jogo.Fazer("wait 4");
        // While paused, no fan moves for 4 s, and none spawns.
        Assert.Equal(posicoes, Fas().Select(f => f.transform.position.x).ToArray());

        jogo.Fazer("click ButtonPause", "wait 1");
        Assert.DoesNotContain("PainelPause", jogo.Tela());
        // The old list is read again, so this checks that the same fans moved after unpausing.
        Assert.NotEqual(posicoes, fas.Select(f => f.transform.position.x).ToArray());

        // Paused again before the panel's close has finished: the panel stays.
        jogo.Fazer("click ButtonPause", "click ButtonPause", "click ButtonPause", "wait 1");
        Assert.Contains("[painel] PainelPause", jogo.Tela());
    }

    [Fact]
    public void Tutoriais_AtaqueSoComSaveNaoVistoEHabilidadeUmaVezComMagiaCheia()
    {
        Jogo jogo = Partida("INFINITE", "Easy", viuTutorialEspecial: false);
        // The attack tutorial opens because the save says it was not seen, and it closes by itself
        // within 3.1 s.
        Assert.Contains("[painel] PainelTutorialAtaque", jogo.Tela());
        jogo.Fazer("wait 3.1");
        Assert.DoesNotContain("PainelTutorialAtaque", jogo.Tela());

        Lutar(jogo, 20, () => Host.Tela.Achar<Transform>("PainelTutorialSkill") != null);
        Assert.Equal(ControladorIdol.Instance.getIdol().MaximoPoderMagico, ControladorIdol.Instance.getIdol().poderMagico);
        float relogio = EnemyController.Instance.TimeInMatch;
        jogo.Fazer("wait 1.1");
        // The skill tutorial stops the match clock.
        Assert.Equal(relogio, EnemyController.Instance.TimeInMatch);
        // Holding both arrows together uses the skill, which closes the tutorial and marks it seen
        // in the save.
        jogo.Fazer("hold LeftArrow", "hold RightArrow", "release LeftArrow", "release RightArrow");
        Assert.DoesNotContain("PainelTutorialSkill", jogo.Tela());
        Assert.True(Save.viuTutorialEspecial);

        // the stage again: the save says both were seen
        SceneManager.LoadScene("fase1");
        jogo.Fazer("frames 2");
        // Filling the magic again after the reload opens no tutorial.
        ControladorIdol.Instance.acrescentarPoderMagico(100);
        jogo.Fazer("frames 2");
        Assert.DoesNotContain("PainelTutorial", jogo.Tela());
    }
}
