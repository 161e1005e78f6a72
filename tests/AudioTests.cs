// The audio jobs: music per scene with its fade-in, effects from pools with their caps, the volume
// panels and their carry into the next scene, the music halved by pause and skill, the fans muted
// at the end of a match. The host's screen print lists the sources that play ("[som] ...").
using System.Linq;
using Quametra.Audio;
using UnityEngine;
using Xunit;

public class AudioTests
{
    private static Jogo Iniciar(string cena)
    {
        return cena.StartsWith("fase") ? new Jogo(cena, modo: "TIMEATTACK", dificuldade: "Easy") : new Jogo(cena);
    }

    private static int Tocando(string tela, string fonte)
    {
        return tela.Split('\n').Count(l => l.StartsWith("[som] " + fonte + ":"));
    }

    [Fact]
    public void FaseComecaSuaMusicaEmFadeInEAPlateia()
    {
        var jogo = Iniciar("fase2");

        jogo.Fazer("wait 0.5");
        Assert.Matches(@"\[som\] SFX-Manage-Music-Fase2: musica-fase2 volume 0\.[1-3]", jogo.Tela());

        jogo.Fazer("wait 2");
        string tela = jogo.Tela();
        Assert.Contains("[som] SFX-Manage-Music-Fase2: musica-fase2 volume 1\n", tela.Replace("\r", ""));
        Assert.Contains("[som] SFX-Manager-Plateia: plateia volume 0.7", tela);
    }

    [Fact]
    public void BotoesTocamOCliqueEOsQueComecamAPartidaAFoice()
    {
        var jogo = Iniciar("personagem").Fazer("click AbrirLoja");
        Assert.Contains("[som] SFX-Manage-clique-[gui]: clique volume", jogo.Tela());
        Assert.DoesNotContain("clique-foice", jogo.Tela());

        jogo.Fazer("click Jogar-Fase1", "click Modo-Show");
        Assert.Contains("clique-foice volume", jogo.Tela());
    }

    [Fact]
    public void EfeitoTocaDoPoolAteOFimDoClipSemPassarDoLimite()
    {
        var jogo = Iniciar("personagem");

        // o clique tem limite 3 e dura 0.3 s
        for (int i = 0; i < 5; i++) AudioController.Instance.SomEfeitoClique();
        Assert.Equal(3, Tocando(jogo.Tela(), "SFX-Manage-clique-[gui]"));

        jogo.Fazer("wait 0.4");
        Assert.Equal(0, Tocando(jogo.Tela(), "SFX-Manage-clique-[gui]"));

        for (int i = 0; i < 5; i++) AudioController.Instance.SomEfeitoClique();
        Assert.Equal(3, Tocando(jogo.Tela(), "SFX-Manage-clique-[gui]"));
        // as mesmas fontes voltaram do pool
        Assert.Equal(3, Engine.LiveObjects.Count(o => o.name == "SFX-Manage-clique-[gui]"));
    }

    [Fact]
    public void VolumesDosPaineisValemNaProximaCena()
    {
        var jogo = Iniciar("personagem");

        jogo.Fazer("wait 2.5", "click Engrenagem", "click Musica-ON", "slider VolumeMusica 0.4", "click Sfx-ON", "slider VolumeSfx 0");
        Assert.Contains("[som] SFX-Manage-Music-Personagem: musica-personagem volume 0.4", jogo.Tela());

        jogo.Fazer("click EscolherModo", "wait 3");
        string tela = jogo.Tela();
        Assert.Contains("[som] SFX-Manage-Music-Fase1: musica-fase1 volume 0.4", tela);
        Assert.Contains("[som] SFX-Manager-Plateia: plateia volume 0\n", tela.Replace("\r", ""));

        // no painel de pausa: o slider da musica e o botao que liga os efeitos de novo
        jogo.Fazer("click ButtonPause", "click ButtonMusicaOn", "slider SliderMusica 0.6");
        jogo.Fazer("click MutarSfx");
        tela = jogo.Tela();
        Assert.Contains("[som] SFX-Manage-Music-Fase1: musica-fase1 volume 0.6", tela);
        Assert.Contains("[som] SFX-Manager-Plateia: plateia volume 0.7", tela);
    }

    [Fact]
    public void PausaEHabilidadeBaixamAMusica()
    {
        var jogo = Iniciar("fase1");
        jogo.Fazer("wait 3", "click ButtonPause");
        Assert.Contains("musica-fase1 volume 0.5", jogo.Tela());
        jogo.Fazer("click ButtonPause");
        Assert.Contains("musica-fase1 volume 1", jogo.Tela());

        // o que a Entrada faz com o poder magico cheio e o comando da habilidade
        ControladorIdol.Instance.AtivarHabilidadeIdol();
        Assert.Contains("musica-fase1 volume 0.5", jogo.Tela());
    }

    [Fact]
    public void FimDaPartidaCalaOsFas()
    {
        var jogo = Iniciar("fase1");
        jogo.Fazer("wait 3");
        FaseTests.Esperar(jogo, 10, () => jogo.Tela().Contains("[fa]: "));

        // a idol cai enquanto um fã soa: os sons de fãs que tocavam se calam
        ControladorIdol.Instance.levarDano(1000);
        jogo.Fazer("frames 1");
        string tela = jogo.Tela();
        Assert.Contains("[fa]: ", tela);
        Assert.DoesNotMatch(@"\[fa\]: \S+ volume (?!0\r?\n)", tela);
        Assert.Contains("[som] SFX-Manage-Music-Fase1: musica-fase1 volume 1", tela);
    }
}
