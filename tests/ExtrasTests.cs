using System;
using System.IO;
using System.Linq;
using Quametra.kawaiideathudesu.inimigo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests
{
    private static GameObject Obj(string nome) => Engine.LiveObjects.First(o => o.name == nome);

    private static float Alfa(string nome) => Obj(nome).GetComponent<Image>().color.a;

    [Fact]
    public void CameraEnquadraTremePiscaESegueAIdol()
    {
        int largura = Screen.width, altura = Screen.height;
        try
        {
            var jogo = new Jogo("fase1");
            Camera camera = Camera.main;

            jogo.Fazer("screen-size 1024 768");
            Assert.Equal((0f, 0.125f, 1f, 0.75f), (camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height));
            jogo.Fazer("screen-size 1280 720");
            Assert.Equal((0f, 0f, 1f, 1f), (camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height));

            // Um tremor que entra aos poucos também treme a câmera.
            Vector3 parada = camera.transform.position;
            Quametra.TremerCamera tremor = camera.GetComponent<Quametra.TremerCamera>();
            tremor.shakeCamera(tremor.parametroCustomizado(2, 20, 0.2f, 0.2f, new Vector3(.25f, .25f)));
            jogo.Fazer("wait 0.2");
            Assert.NotEqual(parada, camera.transform.position);
            jogo.Fazer("wait 0.3");

            // Um golpe num fã treme a câmera (antes de algum fã bater na idol).
            Vector3 repouso = camera.transform.position;
            for (int i = 0; i < 500 && camera.transform.position == repouso; i++)
            {
                GameObject fa = EnemyController.Instance.FactoryInimigo.InimigosAtivos().FirstOrDefault(f => Math.Abs(f.transform.position.x) < 3f);
                jogo.Fazer(fa == null ? "frames 1" : fa.transform.position.x > 0 ? "key RightArrow" : "key LeftArrow");
            }
            Assert.NotEqual(repouso, camera.transform.position);
            Assert.Equal(ControladorIdol.Instance.getIdol().MaximoForcaVital, ControladorIdol.Instance.getIdol().ForcaVital);

            // Poder cheio: o tutorial da habilidade escurece a tela e mostra o seu texto; a habilidade
            // (dois toques) pisca e treme a tela, e o escuro sai.
            Quametra.kawaiideathudesu.idol.Idol idol = ControladorIdol.Instance.getIdol();
            ControladorIdol.Instance.acrescentarPoderMagico((int)idol.MaximoPoderMagico);
            jogo.Fazer("wait 1.1");
            Assert.Equal(1f, Alfa("BlackImagePause"), 2);
            Assert.True(Obj("TextoTutorialSkill").GetComponent<SpriteRenderer>().enabled);
            jogo.Fazer("touch 300 300 900 300");
            Assert.True(Obj("Flash").activeSelf);
            Assert.NotEqual(Vector3.zero, camera.transform.position - new Vector3(0f, 0f, -10f));
            jogo.Fazer("wait 1.5");
            Assert.False(Obj("Flash").activeSelf);
            Assert.Equal(0f, Alfa("BlackImagePause"), 2);

            // Longe o bastante, a câmera segue a idol só em x.
            idol.transform.position = new Vector3(3f, -2f, 0f);
            // (os fãs que batem na idol ainda tremem a câmera um pouco)
            jogo.Fazer("wait 3");
            Assert.InRange(camera.transform.position.x, 2.5f, 3.5f);
            Assert.InRange(camera.transform.position.y, -0.3f, 0.3f);
        }
        finally
        {
            Screen.width = largura;
            Screen.height = altura;
        }
    }

    [Fact]
    public void FundosAndamComACameraEReciclamOsBlocos()
    {
        var jogo = new Jogo("fase1").Fazer("frames 1");
        Transform camera = Camera.main.transform;
        Func<float[]> blocos = () => Enumerable.Range(0, 3).Select(i => Obj("Chao").transform.GetChild(i).position.x).OrderBy(x => x).ToArray();
        Assert.Equal(new[] { -18f, 0f, 18f }, blocos());

        // A câmera passa do último bloco: o primeiro vai para depois dele; as montanhas andam a metade.
        camera.position = new Vector3(20f, 0f, -10f);
        jogo.Fazer("frames 1");
        Assert.Equal(new[] { 0f, 18f, 36f }, blocos());
        Assert.Equal(10f, Obj("Montanhas").transform.position.x, 1);

        camera.position = new Vector3(-20f, 0f, -10f);
        jogo.Fazer("frames 1");
        Assert.Equal(new[] { -36f, -18f, 0f }, blocos());
        Assert.Equal(-10f, Obj("Montanhas").transform.position.x, 1);
    }

    [Fact]
    public void IdolPiscaToqueMostraEfeitoEFaMortoDesliza()
    {
        var jogo = new Jogo("fase1").Fazer("frames 1");

        // A idol levando dano (de um fã) pisca e volta à cor original.
        blinkSprite pisca = ControladorIdol.Instance.GetComponent<blinkSprite>();
        SpriteRenderer sprite = pisca.GetComponent<SpriteRenderer>();
        ControladorIdol.Instance.levarDano(1);
        bool piscou = false;
        for (int i = 0; i < 20; i++) { jogo.Fazer("frames 1"); piscou |= sprite.color.Equals(pisca.blinkColor); }
        Assert.True(piscou);
        jogo.Fazer("wait 1");
        Assert.False(pisca.isBlink);
        Assert.Equal(Color.white, sprite.color);

        // O efeito aparece onde a tela foi clicada (o centro de 1280x720 é a origem) e some em 0,8 s.
        jogo.Fazer("mouse 960 540");
        GameObject efeito = Obj("EfeitoToque");
        Assert.True(efeito.activeSelf);
        Assert.Equal(4.44f, efeito.transform.position.x, 1);
        Assert.Equal(2.5f, efeito.transform.position.y, 1);
        jogo.Fazer("wait 0.8");
        Assert.False(efeito.activeSelf);

        // Cortado ao meio, o fã desliza para trás (1 por segundo) enquanto roda a morte.
        GameObject fa = EnemyController.Instance.FactoryInimigo.InimigosAtivos().First();
        float antes = fa.transform.position.x, tras = -fa.transform.right.x;
        fa.GetComponent<AcaoInimigo>().golpeado(TipoMorteEnum.cortadoMeio, 99);
        jogo.Fazer("wait 0.5");
        Assert.Equal(0.5f, (fa.transform.position.x - antes) * tras, 1);
    }

    [Fact]
    public void Fase7UsaOAssetDaIdolEscolhida()
    {
        new Jogo("fase7", opcoes: () =>
        {
            ControladorIdol.nomeIdolEscolhida = "Suu";
            ControladorIdol.tipoIdolEscolhida = Quametra.kawaiideathudesu.idol.TipoIdol.IdolSuccubus;
        }).Fazer("frames 1");
        GameObject prupru = Obj("Prupru");
        Assert.Equal("Prupru-Suu", prupru.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Prupru-Suu", prupru.GetComponent<Animator>().runtimeAnimatorController.name);
    }

    [Fact]
    public void AvisoETituloSeguemALinguaDoSave()
    {
        var jogo = new Jogo().Fazer("frames 1");
        Image titulo = Obj("TituloFases").GetComponent<Image>();
        Assert.False(titulo.enabled);
        jogo.Fazer("click AvisoBloqueio-Fase2");
        Assert.Contains("[texto] TextoToast: Vença a fase anterior para desbloquear esta", jogo.Tela());
        Assert.False(Obj("ImagemToast").GetComponent<Image>().enabled);
        jogo.Fazer("wait 3");
        Assert.DoesNotContain("PainelToast", jogo.Tela());

        // Em japonês (2) o título e o aviso são imagens.
        KawaiiAutoSave.Instance.kawaiiSaveFile.lingua = 2;
        jogo.Fazer("click AvisoBloqueio-Fase2");
        Assert.True(titulo.enabled);
        Image imagem = Obj("ImagemToast").GetComponent<Image>();
        Assert.True(imagem.enabled);
        Assert.Equal("fase-bloqueada-imagem", imagem.sprite.name);
        Assert.Contains("[painel] PainelToast", jogo.Tela());
        Assert.DoesNotContain("TextoToast", jogo.Tela());
    }

    [Fact]
    public void FrameRateEJogarDeNovo()
    {
        Application.targetFrameRate = -1;
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            var jogo = new Jogo("fase1").Fazer("frames 2");
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Contains("Frame Rate: 60", log.ToString());

            // Fim de partida: jogar de novo carrega a fase outra vez.
            ControladorIdol.Instance.levarDano(1000);
            jogo.Fazer("wait 5");
            Assert.Contains("[painel] PainelGameOver", jogo.Tela());
            jogo.Fazer("click ButtonJogarNovamente", "frames 2");
            Assert.DoesNotContain("PainelGameOver", jogo.Tela());
            Assert.Contains("[slider] SliderForcaVital: 100 de 100", jogo.Tela());
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
