// The menu scene ("personagem"): each job of issue 7 (and issue 12's EasyMobileManage) through the host's actions.
using System;
using Quametra.Audio;
using Quametra.kawaiideathudesu.inimigo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the menu through the Jogo harness on a new temporary save folder and drives it
/// with the host's click, wait, slider and frames actions. The checks read the host's screen print,
/// the scene objects or the game's statics. Tests cannot share state because the assembly turns off
/// parallel runs and each Jogo resets the engine and the static fields first.
/// </summary>
public class MenuTests
{
    // The menu after its first frame (the load builds the scene at the end of a frame; Start runs in the next).
    public static Jogo Menu(bool desenvolvimento = false, string pastaSave = null) =>
        new Jogo(desenvolvimento: desenvolvimento, pastaSave: pastaSave).Fazer("frames 1");

    /// <summary>
    /// Returns null when no Transform has that name, so a test can assert that an object is absent
    /// by comparing with null.
    /// </summary>
    private static GameObject Objeto(string nome) => Host.Tela.Achar<Transform>(nome)?.gameObject;

    [Fact]
    public void InicioMostraAIdolEscolhidaEAsSoulsSemLoading()
    {
        // A fresh save folder means no souls and only the first idol, Emmy, at level 1, so no
        // other idol's name label is printed.
        string tela = Menu().Tela();

        Assert.Contains("[texto] Souls: 0", tela);
        Assert.Contains("[texto] NomeIdol-Emmy: Emmy", tela);
        Assert.Contains("[texto] Nivel-Emmy: 1", tela);
        Assert.DoesNotContain("NomeIdol-Suu", tela);
        // The loading screen must be hidden when the menu opens; it only shows once a stage is
        // chosen, as the stage test below checks.
        Assert.False(Loading.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void CarrosselDeIdolsDaVoltaEMostraBloqueioENivel()
    {
        // Going left from the first idol wraps round to Abigail, who is not bought yet. She is
        // shown with her padlock, but choosing her still sets the static chosen name, which the
        // next Jogo puts back to the first idol.
        Jogo jogo = Menu().Fazer("click IdolEsquerda");
        Assert.Contains("[texto] NomeIdol-Abigail: Abigail", jogo.Tela());
        Assert.Contains("[texto] Cadeado-Abigail: bloqueada", jogo.Tela());
        Assert.Equal("Abigail", ControladorIdol.nomeIdolEscolhida);

        // Going right again returns to Emmy, and Abigail's labels leave the print entirely rather
        // than being hidden.
        jogo.Fazer("click IdolDireita");
        Assert.Contains("[texto] Nivel-Emmy: 1", jogo.Tela());
        Assert.DoesNotContain("Abigail", jogo.Tela());
    }

    [Fact]
    public void ComprarIdolPedeSoulsSuficientesETrocaAIdolEscolhida()
    {
        // The development build is needed for the AddSouls button. With 0 souls the purchase
        // dialog opens, but its confirm button stays disabled.
        Jogo jogo = Menu(desenvolvimento: true).Fazer("click IdolDireita", "click Comprar-Suu");
        Assert.Contains("[botão] Sim-Suu (desligado)", jogo.Tela());

        // Nao-Suu closes the dialog, so Comprar-Suu has to be clicked again before confirming.
        // AddSouls gives 5000 souls, as SaveTests shows, and 4000 remain, so the purchase cost
        // 1000.
        jogo.Fazer("click AddSouls", "click Nao-Suu", "click Comprar-Suu", "click Sim-Suu");
        Assert.Contains("[texto] Souls: 4000", jogo.Tela());
        Assert.Contains("[texto] Nivel-Suu: 1", jogo.Tela());
        Assert.DoesNotContain("Cadeado-Suu", jogo.Tela());
        Assert.Equal("Suu", ControladorIdol.nomeIdolEscolhida);
        Assert.Contains("Suu", KawaiiAutoSave.Instance.kawaiiSaveFile.idolNomeTipo);
    }

    [Fact]
    public void EvoluirIdolCobraSalvaAtualizaOsPaineisEChegaAoMax()
    {
        // Before any souls arrive, evolving is disabled and the first life segment of the
        // characteristics panel is drawn translucent.
        Jogo jogo = Menu(desenvolvimento: true).Fazer("click AbrirLoja", "click AbaCaracteristicas");
        Assert.Contains("[botão] Evoluir-Emmy (desligado)", jogo.Tela());
        Image vida = Objeto("Vida-Emmy-1").GetComponent<Image>();
        Assert.NotEqual(1f, vida.color.a);

        // 5000 souls minus the 4950 left means the first evolution cost 50. The panel then shows
        // the next price, 120, and the first life segment becomes fully opaque.
        jogo.Fazer("click AddSouls", "click Evoluir-Emmy");
        Assert.Contains("[texto] Nivel-Emmy: 2", jogo.Tela());
        Assert.Contains("[texto] Souls: 4950", jogo.Tela());
        Assert.Contains("[texto] PrecoEvolucao-Emmy: 120", jogo.Tela());
        Assert.Equal(1f, vida.color.a);

        // The souls left cover two more evolutions, which reach level 4. At that level the panel
        // shows MAX and the button is disabled again.
        jogo.Fazer("click Evoluir-Emmy", "click Evoluir-Emmy");
        Assert.Contains("[texto] Maximo-Emmy: MAX", jogo.Tela());
        Assert.Contains("[botão] Evoluir-Emmy (desligado)", jogo.Tela());
        Assert.Equal(4, KawaiiAutoSave.Instance.kawaiiSaveFile.caracteristicasIdols["Emmy"].nivel);
    }

    [Fact]
    public void LojaAbreFechaTrocaAbasMostraAdsPeloSaveEVendeSkin()
    {
        // The wait lets the opening animation finish, so the panel's scale has reached one when it
        // is read.
        Jogo jogo = Menu(desenvolvimento: true).Fazer("click AbrirLoja", "wait 1.5");
        Transform painel = Objeto("PainelLoja").transform;
        Assert.Equal(Vector3.one, painel.localScale);
        // A fresh save has not removed ads, so the remove-ads offer is shown and the "removed"
        // badge is not.
        Assert.True(Objeto("RemoverAds") != null && Objeto("AdsRemovidos") == null);
        jogo.Fazer("click AbaSkins");
        Assert.True(Objeto("PainelSkins") != null && Objeto("PainelInformacoes") == null);
        // Closing animates the same panel back to scale zero; the transform is kept from before,
        // so it is the same object.
        jogo.Fazer("click FecharLoja", "wait 1.5");
        Assert.Equal(Vector3.zero, painel.localScale);

        // Souls won (here by AddTest), back in the menu: the skin shop reads them when it starts.
        jogo.Fazer("click AddSouls");
        // Reloading the scene matters because the skin shop reads the souls only when it starts.
        // Two frames let the load build the scene and then run Start.
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 2", "click AbrirLoja", "wait 1.5", "click AbaSkins", "click ComprarSkin-Emmy-SKIN1");
        // 5000 minus 4700 means the skin cost 300. The bought skin becomes the chosen one, and
        // choosing DEFAULT afterwards moves the mark back.
        Assert.Contains("[texto] Souls: 4700", jogo.Tela());
        Assert.Contains("[texto] Escolhida-Emmy-SKIN1: escolhida", jogo.Tela());
        Assert.DoesNotContain("Escolhida-Emmy-DEFAULT", jogo.Tela());
        jogo.Fazer("click EscolherSkin-Emmy-DEFAULT");
        Assert.Contains("[texto] Escolhida-Emmy-DEFAULT: escolhida", jogo.Tela());

        // The remove-ads pack follows the save.
        KawaiiAutoSave.Instance.kawaiiSaveFile.adsRemovidos = true;
        // The flag is set in the save before the reload, so the new shop finds ads removed and
        // swaps the offer for the badge.
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 2", "click AbrirLoja", "wait 1.5");
        Assert.True(Objeto("AdsRemovidos") != null && Objeto("RemoverAds") == null);
    }

    [Fact]
    public void FaseDesbloqueiaPelasVitoriasDaAnteriorECarregaOModoEscolhido()
    {
        // On a fresh save, stage 1 shows 0 of 3 needed wins, while its other modes and stage 2
        // stay disabled.
        Jogo jogo = Menu().Fazer("click Jogar-Fase1");
        Assert.Contains("[texto] Vitorias-Fase1: 0|3", jogo.Tela());
        Assert.Contains("[botão] Modo-FanAttack (desligado)", jogo.Tela());
        Assert.Contains("[botão] Modo-Infinito (desligado)", jogo.Tela());
        Assert.Contains("[botão] Jogar-Fase2 (desligado)", jogo.Tela());

        // Stage 1 won 3 times with 2 skulls and an infinite score, as the stage saves it; back in the menu.
        Quametra.save.Level fase1 = KawaiiAutoSave.Instance.kawaiiSaveFile.levels[0];
        // The Level is edited directly, as a finished stage would save it, before the menu scene
        // is loaded again to read it.
        fase1.vezesVencidas = 3;
        fase1.aumentouEstrelas(2);
        fase1.aumentarScoreInfinity(1234);
        SceneManager.LoadScene("personagem");
        jogo.Fazer("frames 2", "click Jogar-Fase1");
        // Three wins unlock stage 2 and the other modes. The wins counter gives way to the
        // infinite score, and only the first two skull animators are set on.
        Assert.Contains("[botão] Jogar-Fase2", jogo.Tela());
        Assert.DoesNotContain("Jogar-Fase2 (desligado)", jogo.Tela());
        Assert.Contains("[texto] Score-Fase1: 1234", jogo.Tela());
        Assert.DoesNotContain("Vitorias-Fase1", jogo.Tela());
        Assert.True(Objeto("Caveira-Fase1-2").GetComponent<Animator>().GetBool("ativar"));
        Assert.False(Objeto("Caveira-Fase1-3").GetComponent<Animator>().GetBool("ativar"));

        // The loading screen shows at once. After a second, stage 1 runs with the enemy controller
        // statics set to FanAttack, with Medium as the difficulty since the menu was built without
        // one.
        jogo.Fazer("click Modo-FanAttack");
        Assert.True(Loading.Instance.gameObject.activeSelf);
        jogo.Fazer("wait 1");
        Assert.Equal("fase1", SceneManager.GetActiveScene().name);
        Assert.Equal(TipoModoShow.FAN_ATTACK, EnemyController._enemyType);
        Assert.Equal(DificuldadeShow.Medium, EnemyController._enemyLevel);
        Assert.Equal(1, EnemyController._numeroFase);

        // The stage's pause panel (host/CenaFase.cs) returns to the menu, where InicioScene hides the loading screen.
        jogo.Fazer("click ButtonPause", "click ButtonMenu", "frames 2");
        Assert.Equal("personagem", SceneManager.GetActiveScene().name);
        Assert.False(Loading.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void SelecaoDeModosDaVoltaECarregaACenaDoModo()
    {
        // Going back from mode 1 wraps to mode 9, and two steps forward from there reach mode 2,
        // whose scene is then loaded.
        Jogo jogo = Menu().Fazer("click ModoAnterior");
        Assert.Contains("[texto] Modo9: fase9", jogo.Tela());
        jogo.Fazer("click ModoProximo", "click ModoProximo");
        Assert.Contains("[texto] Modo2: fase2", jogo.Tela());
        Assert.DoesNotContain("Modo1", jogo.Tela());

        jogo.Fazer("click EscolherModo", "wait 1");
        Assert.Equal("fase2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ConfiguracaoAbreFechaEOsSlidersMudamVolumesEIcones()
    {
        // The settings panel is not part of the print until the gear opens it.
        Jogo jogo = Menu();
        Assert.DoesNotContain("PainelConfiguracao", jogo.Tela());

        // Setting the music slider to 0 sets the current music volume and swaps the ON icon for
        // the enabled OFF image.
        jogo.Fazer("click Engrenagem", "click Musica-ON", "slider VolumeMusica 0");
        Assert.Equal(0f, AudioController.Instance.VMusicaAtual);
        Assert.DoesNotContain("Musica-ON", jogo.Tela());
        Assert.True(Objeto("Musica-OFF").GetComponent<Image>().enabled);

        // A volume of 0.3 is above zero, so the sound effects keep their ON button.
        jogo.Fazer("click Sfx-ON", "slider VolumeSfx 0.3");
        Assert.Equal(0.3f, AudioController.Instance.VSfxAtual);
        Assert.Contains("[botão] Sfx-ON", jogo.Tela());

        // A second gear click closes the panel; the wait lets its closing finish before the print
        // is read.
        jogo.Fazer("click Engrenagem", "wait 1");
        Assert.DoesNotContain("PainelConfiguracao", jogo.Tela());
    }

    [Fact]
    public void EasyMobileManageEscondeSeusBotoesESeRemove()
    {
        // By the end of the first frame the component has removed itself and hidden its rank and
        // achievement buttons, and the idol carousel still works.
        Jogo jogo = Menu();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(EasyMobileManage)));
        Assert.DoesNotContain("RankGeral", jogo.Tela());
        Assert.DoesNotContain("RankFase1", jogo.Tela());
        Assert.DoesNotContain("Conquistas", jogo.Tela());

        jogo.Fazer("click IdolDireita");
        Assert.Contains("[texto] NomeIdol-Suu: Suu", jogo.Tela());
    }
}
