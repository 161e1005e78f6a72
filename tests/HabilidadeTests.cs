// The idols' skills (issue 6): each skill class on its idol, bought in the menu, in stage 1's infinite mode.
// Kills fill the magic; the skill input clears the fans and shows the splash; the skill does its part; the
// magic drains, the skill ends and the match goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.idol.abigail;
using Quametra.kawaiideathudesu.inimigo;
using Quametra.kawaiideathudesu.save;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HabilidadeTests
{
    private static ArquivoSave Save => KawaiiAutoSave.Instance.kawaiiSaveFile;
    private static Idol Idol => ControladorIdol.Instance.getIdol();
    private static HabilidadeIdol Habilidade => ControladorIdol.Instance.HabilidadeIdol;
    private static GameObject Objeto(string nome) => Host.Tela.Achar<Transform>(nome)?.gameObject;

    // Fans that can still be hit (collider on), on the side given (1 right, -1 left), nearest first.
    private static List<GameObject> Fas(int lado = 0) => EnemyController.Instance.FactoryInimigo.InimigosAtivos()
        .Where(f => f.GetComponent<Collider2D>().enabled && (lado == 0 || Math.Sign(f.transform.position.x) == lado))
        .OrderBy(f => Math.Abs(f.transform.position.x)).ToList();

    // The menu of a development build (its AddSouls button) whose stage runs start in the infinite mode, at the
    // medium level (fans from three points, two of them on the right).
    private static Jogo Menu() => new Jogo(desenvolvimento: true, modo: "INFINITE", dificuldade: "Medium").Fazer("frames 1");

    // Stage 1 from the mode carousel, with the idol chosen in the menu (the skill tutorial already seen).
    private static Jogo Jogar(Jogo jogo, string idol)
    {
        Save.viuTutorialEspecial = true;
        jogo.Fazer("click EscolherModo", "wait 1.5");
        Assert.Equal(idol, Idol.nomeTipo);
        return jogo;
    }

    private static Jogo Comprar(string idol, params string[] carrossel) =>
        Jogar(Menu().Fazer(carrossel).Fazer("click AddSouls", "click Comprar-" + idol, "click Sim-" + idol), idol);

    // Kills fill the magic; with fans on the screen (and what the test waits for) the skill input fires:
    // every fan evaporates and the splash shows the idol.
    private static void LancarHabilidade(Jogo jogo, Func<bool> antes = null)
    {
        FaseTests.Lutar(jogo, 30, () => Idol.poderMagico >= Idol.MaximoPoderMagico);
        Assert.Equal(Idol.MaximoPoderMagico, Idol.poderMagico);
        FaseTests.Esperar(jogo, 10, () => Fas().Count > 0 && (antes == null || antes()));
        Assert.NotEmpty(Fas());

        jogo.Fazer("hold LeftArrow", "hold RightArrow");
        Assert.Empty(Fas());
        Assert.True(Objeto("AtivacaoSkill").GetComponent<Animator>().GetBool("exibir"));
        Assert.Contains("habilidade-splash", jogo.Tela());
        jogo.Fazer("release LeftArrow", "release RightArrow");
    }

    // The player plays on until the skill is over (magic empty); then the idol strikes and kills again,
    // which fills the magic.
    private static void FimDaHabilidade(Jogo jogo, float segundos)
    {
        FaseTests.Lutar(jogo, segundos, () => !Habilidade.HabilidadeAtivada);
        Assert.False(Habilidade.HabilidadeAtivada);
        Assert.Equal(0, Idol.poderMagico);
        FaseTests.Lutar(jogo, 1.1f);
        Assert.False(Habilidade.ManipularMovimento || Habilidade.ManipularDamage);
        FaseTests.Lutar(jogo, 10, () => Idol.poderMagico > 0);
        Assert.True(Idol.poderMagico > 0);
    }

    [Fact]
    public void LapideZumbi_LapidesDaSkinSobemDoLadoApertadoPrendemEFreiamOsFas()
    {
        // Emmy in the skin bought in the shop (the shop reads the souls when the menu starts)
        Jogo jogo = Menu().Fazer("click AddSouls");
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 2", "click AbrirLoja", "wait 1.5", "click AbaSkins", "click ComprarSkin-Emmy-SKIN1");
        Jogar(jogo, "Emmy");
        LancarHabilidade(jogo);

        jogo.Fazer("wait 0.5", "key RightArrow");
        Assert.True(Objeto("LapideDireita1") != null && Objeto("LapideDireita2") != null);
        Assert.True(Objeto("LapideEsquerda1") == null && Objeto("LapideEsquerda2") == null);
        Assert.Equal("Lapide-SKIN1", Objeto("LapideDireita1").GetComponent<Animator>().runtimeAnimatorController.name);

        // a fan walking into a tombstone is hurt and held, then walks on slower
        GameObject fa = null;
        FaseTests.Esperar(jogo, 6, () => (fa = Fas(1).FirstOrDefault(f => f.transform.position.x > 4.5f && f.GetComponent<AcaoMeninaFa>() == null)) != null);
        float x = fa.transform.position.x;
        jogo.Fazer("wait 0.1");
        float antes = x - fa.transform.position.x;
        int icones = FaseTests.IconesCheios(fa);
        FaseTests.Esperar(jogo, 3, () => FaseTests.IconesCheios(fa) < icones);
        Assert.Equal(icones - 2, FaseTests.IconesCheios(fa));
        x = fa.transform.position.x;
        jogo.Fazer("wait 0.5");
        Assert.Equal(x, fa.transform.position.x);
        jogo.Fazer("wait 0.6");
        x = fa.transform.position.x;
        jogo.Fazer("wait 0.1");
        Assert.InRange(x - fa.transform.position.x, 0.01f, antes / 2);

        FimDaHabilidade(jogo, 8);
        Assert.Null(Objeto("LapideDireita1"));
    }

    [Fact]
    public void Kiss_BeijosEnfeiticamFasQueVoltamEExplodemNosOutros()
    {
        Jogo jogo = Comprar("Suu", "click IdolDireita");
        LancarHabilidade(jogo);

        // her skill sound as the skill starts; after her entry, kisses (to the nearest fan's side) charm the
        // fans they reach: a charmed fan turns its back to the idol, and meeting another fan explodes into it
        jogo.Fazer("wait 0.6");
        Assert.Contains("suu-habilidade", jogo.Tela());
        jogo.Fazer("wait 1", "key RightArrow");
        Assert.NotNull(Objeto("Feitico(Clone)"));
        GameObject enfeiticado = null;
        FaseTests.Lutar(jogo, 6, () => (enfeiticado = Fas().FirstOrDefault(f => f.GetComponent<AcaoInimigo>().CollisionEspecific != null)) != null);
        Assert.NotNull(Objeto("CuteHeart(Clone)"));
        bool direita = enfeiticado.transform.position.x > 0;
        Assert.Equal(direita ? 0f : 180f, enfeiticado.transform.eulerAngles.y);
        FaseTests.Lutar(jogo, 6, () => Objeto("CuteHeartExplosao(Clone)") != null);
        Assert.NotNull(Objeto("CuteHeartExplosao(Clone)"));

        FimDaHabilidade(jogo, 8);
    }

    [Fact]
    public void BiteSlime_EscudoMordeELevaOsGolpesNoLugarDaIdolAteAcabar()
    {
        Jogo jogo = Comprar("Gummy", "click IdolDireita", "click IdolDireita");
        // a bite just before a hit breaks the shield does not keep the mouths from biting in the next skill
        LancarHabilidade(jogo);
        jogo.Fazer("wait 1.5", "key RightArrow", "frames 1");
        ControladorIdol.Instance.levarDano(100);
        jogo.Fazer("wait 1.5");
        Idol.acrescentarPoderMagico(Idol.MaximoPoderMagico);
        LancarHabilidade(jogo);

        // the magic goes at once; after her entry the shield shows full
        jogo.Fazer("wait 0.5");
        Assert.Equal(0, Idol.poderMagico);
        jogo.Fazer("wait 1");
        Assert.Contains("[slider] SliderEscudoSlime: 100 de 100", jogo.Tela());

        // a bite on a fan's side hurts it
        GameObject fa = null;
        FaseTests.Esperar(jogo, 6, () => (fa = Fas().FirstOrDefault(f => Math.Abs(f.transform.position.x) < 2.4f)) != null);
        int icones = FaseTests.IconesCheios(fa);
        jogo.Fazer(fa.transform.position.x > 0 ? "key RightArrow" : "key LeftArrow", "wait 0.2");
        Assert.True(fa.GetComponent<AcaoInimigo>().InimigoMorto || FaseTests.IconesCheios(fa) < icones);

        // fans that reach the idol hurt the shield, not her, until it breaks (and the skill ends once)
        float vida = Idol.ForcaVital;
        int paradas = 0;
        Messenger.AddListener<bool>("paralizarAcao", parar => paradas += parar ? 1 : 0);
        FaseTests.Esperar(jogo, 10, () => Host.Tela.Achar<Slider>("SliderEscudoSlime")?.value < 100);
        Assert.Contains("[slider] SliderEscudoSlime: 80 de 100", jogo.Tela());
        FaseTests.Esperar(jogo, 20, () => Objeto("EscudoSlime") == null);
        Assert.Null(Objeto("EscudoSlime"));
        jogo.Fazer("wait 0.5");
        Assert.Equal(1, paradas);
        Assert.Equal(vida, Idol.ForcaVital);

        FimDaHabilidade(jogo, 2);
    }

    [Fact]
    public void CallTeddy_PetsCuramDeixamOTempoLentoEProtegem()
    {
        Jogo jogo = Comprar("Abigail", "click IdolEsquerda");
        LancarHabilidade(jogo, () => Idol.ForcaVital < Idol.MaximoForcaVital);

        jogo.Fazer("wait 0.5");
        Assert.True(Objeto("Coelhinho") != null && Objeto("Gatinho") != null && Objeto("Ursinho") != null);
        Assert.Equal(1, Save.achiviments.MyPuppies);
        // a short shield, so it is over before the skill ends
        Objeto("Ursinho").GetComponent<Ursinho>().TempoEscudoAtivado = 1f;

        // the teddy's shield takes half of a hit
        bool Protege()
        {
            float antes = Idol.ForcaVital;
            Idol.levarDano(10f);
            return antes - Idol.ForcaVital == 5f;
        }

        // each one uses its power a few seconds later: the bunny heals, the kitten slows time, the teddy shields
        // (while Abigail fights on)
        bool curou = false, lento = false, escudo = false;
        float vida = Idol.ForcaVital;
        FaseTests.Lutar(jogo, 5, () =>
        {
            curou |= Objeto("IconeVidaCoelhinho") != null && Idol.ForcaVital > vida;
            lento |= Time.timeScale == 0.5f;
            if (!escudo && Objeto("IconeEscudoUrsinho") != null) escudo = Protege();
            vida = Idol.ForcaVital;
            return curou && lento && escudo;
        });
        Assert.True(curou && lento && escudo);

        // each pet walks at its speed, also after its power stopped the walk and started it again
        Transform[] pets = { Objeto("Coelhinho").transform, Objeto("Gatinho").transform, Objeto("Ursinho").transform };
        for (int i = 0; i < 60; i++)
        {
            Vector3[] antes = pets.Select(p => p.position).ToArray();
            jogo.Fazer("frames 1");
            Assert.All(pets, (p, j) => Assert.True(Vector3.Distance(antes[j], p.position) <= ((CallTeddy)Habilidade).VelocidadeMovimentacao * Time.unscaledDeltaTime + 1e-4f));
        }

        // the magic drains in real time; the pets go, with their effects
        FimDaHabilidade(jogo, 8);
        Assert.True(Objeto("Coelhinho") == null && Objeto("Gatinho") == null && Objeto("Ursinho") == null);
        Assert.Equal(1f, Time.timeScale);

        // the shield's defence came off once, when it ended: the next skill's shield protects as much
        Idol.acrescentarForcaVital(Idol.MaximoForcaVital);
        Idol.acrescentarPoderMagico(Idol.MaximoPoderMagico);
        LancarHabilidade(jogo);
        escudo = false;
        FaseTests.Lutar(jogo, 8, () => escudo = Objeto("IconeEscudoUrsinho") != null && Protege());
        Assert.True(escudo);
    }
}
