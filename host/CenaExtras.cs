// What every scene holds besides its builder's objects: the camera's components, the backgrounds, the
// touch effect, the frame rate, localized UI and the small components (issue 11). It runs after the
// scene's own builder and adds only what that builder does not already hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Quametra;
using Quametra.kawaiideathudesu.idol;
using Quametra.kawaiideathudesu.inimigo.Factory;
using UnityEngine;
using UnityEngine.UI;
using static Quametra.LocalizationQuametraTool;

namespace Host
{
    public static partial class Cenas
    {
        public static void Extras(string cena)
        {
            UnityEngine.Camera.main.gameObject.AddComponent<AjustarCamera>();

            GameObject toque = Obj("TouchScreenEffect");
            GameObject efeito = Obj("EfeitoToque", toque);
            efeito.AddComponent<SpriteRenderer>();
            toque.AddComponent<TouchScreenEffect>().AnimationEffect = efeito;

            Obj("AjustarFrameRate").AddComponent<AjustarFrameRateApplication>();

            if (cena.StartsWith("fase"))
            {
                ExtrasFase(int.Parse(cena.Substring(4)));
            }
            else
            {
                ExtrasMenu();
            }
        }

        private static void ExtrasMenu()
        {
            GameObject canvas = Achar("Canvas");

            // Título da seleção de fases: em japonês e chinês (línguas 2 e 3) uma imagem.
            GameObject titulo = Ui("TituloFases", Achar("Fases"));
            titulo.AddComponent<Image>().sprite = new Sprite { name = "titulo-fases" };
            AssetLocalization asset = titulo.AddComponent<AssetLocalization>();
            asset.id = "titulo-fases";
            asset.sprites = new List<TraducaoSprites>
            {
                new TraducaoSprites { lingua = 2, sprite = new Sprite { name = "titulo-fases-ja" } },
                new TraducaoSprites { lingua = 3, sprite = new Sprite { name = "titulo-fases-zh" } }
            };
            asset.fonte = new List<TraducaoTexto>();
            titulo.AddComponent<BreakImageLine>();

            // O aviso (toast) de fase bloqueada: clicar no cadeado mostra o texto, ou a imagem em japonês e chinês.
            GameObject toast = Ui("PainelToast", canvas, false);
            toast.AddComponent<Image>();
            Ui("ImagemToast", toast).AddComponent<Image>();
            Ui("TextoToast", toast).AddComponent<Text>();
            foreach (GameObject bloqueio in Engine.LiveObjects.Where(o => o.name.StartsWith("Bloqueio-Fase")).ToList())
            {
                GameObject aviso = Ui("Aviso" + bloqueio.name, bloqueio);
                aviso.AddComponent<Image>();
                Button botao = aviso.AddComponent<Button>();
                Text mensagem = Ui("MensagemBloqueio", aviso, false).AddComponent<Text>();
                mensagem.text = "Vença a fase anterior para desbloquear esta";
                Image imagem = Ui("ImagemBloqueio", aviso, false).AddComponent<Image>();
                imagem.sprite = new Sprite { name = "fase-bloqueada-imagem" };
                ToastMessege toastMessege = aviso.AddComponent<ToastMessege>();
                Set(toastMessege, "toastText", mensagem);
                Set(toastMessege, "Imagem", imagem);
                Set(toastMessege, "toast", toast);
                botao.onClick.AddListener(toastMessege._ExbirToast);
            }
        }

        // A câmera da fase já tem CameraController, TremerCamera e FlashEffectCamera (o Fase os põe).
        private static void ExtrasFase(int numero)
        {
            // Fundo: uma camada em paralaxe e o chão em blocos que se repetem.
            GameObject fundo = Obj("Fundo");
            GameObject montanhas = Obj("Montanhas", fundo);
            montanhas.AddComponent<SpriteRenderer>();
            montanhas.AddComponent<Paralax>().paralaxSpeed = 0.5f;
            GameObject chao = Obj("Chao", fundo);
            for (int i = 0; i < 3; i++)
            {
                GameObject bloco = Obj("Bloco" + (i + 1), chao);
                bloco.AddComponent<SpriteRenderer>();
                bloco.transform.position = new Vector3((i - 1) * LarguraBloco, -3f, 0f);
            }
            chao.AddComponent<ScrollingBackground>();

            // O tutorial da habilidade fica com o sprite desligado na cena (a Entrada o liga no Start);
            // o texto dele segue o sprite.
            GameObject tutorial = Achar("PainelTutorialSkill");
            SpriteRenderer texto = Obj("TextoTutorialSkill", tutorial).AddComponent<SpriteRenderer>();
            texto.enabled = false;
            tutorial.GetComponent<SpriteRenderer>().enabled = false;
            tutorial.AddComponent<EnableSpriteRender>().spriteReder = new[] { texto };

            // Os fãs deslizam para trás enquanto roda a morte cortados ao meio (o estado do bool "death1").
            RuntimeAnimatorController animacaoFa = new RuntimeAnimatorController { name = "Fa" };
            animacaoFa.AddBehaviour("death1", ScriptableObject.CreateInstance<StateBehaviorInimigo>());
            object fas = Campo(Achar("EnemyController").GetComponent<FactoryProduce>(), "inimigo");
            foreach (string nivel in new[] { "_easy", "_medium", "_Hard" })
            {
                foreach (ConteinerEnemyPrefab conteiner in (ConteinerEnemyPrefab[])Campo(fas, nivel))
                {
                    conteiner.prefab.GetComponent<Animator>().runtimeAnimatorController = animacaoFa;
                }
            }

            // Jogar de novo, no fim da partida.
            foreach (string painel in new[] { "PainelGameOver", "PainelVitoria" })
            {
                GameObject botao = Ui("ButtonJogarNovamente", Achar(painel));
                botao.AddComponent<Image>();
                LoadScene carregar = botao.AddComponent<LoadScene>();
                carregar.sceneName = "fase" + numero;
                botao.AddComponent<Button>().onClick.AddListener(carregar.loadScene);
            }

            // Na fase 7 o prupru tem a versão de cada idol.
            if (numero == 7)
            {
                GameObject prupru = Obj("Prupru");
                prupru.transform.position = new Vector3(4f, -2f, 0f);
                prupru.AddComponent<SpriteRenderer>();
                prupru.AddComponent<Animator>();
                SelectAssetByIdol seletor = prupru.AddComponent<SelectAssetByIdol>();
                seletor.assets = new List<SelectAssetByIdol.IdolFase7Asset>();
                foreach (string idol in Idols)
                {
                    SpriteRenderer asset = AssetPrupru("Prupru-" + idol);
                    seletor.assets.Add(new SelectAssetByIdol.IdolFase7Asset
                    {
                        name = idol,
                        idol = Dados<IdolScriptable>("Idols/" + idol + ".json").skinsList[0].tipoIdol,
                        renderer = asset,
                        animador = asset.GetComponent<Animator>()
                    });
                }
                Set(seletor, "prupruGenerico", AssetPrupru("Prupru-Generico"));
            }
        }

        /// <summary>A prupru asset (a prefab): its sprite and its animator controller, named after it.</summary>
        private static SpriteRenderer AssetPrupru(string nome)
        {
            GameObject o = Obj(nome);
            o.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = nome };
            SpriteRenderer sprite = o.AddComponent<SpriteRenderer>();
            sprite.sprite = new Sprite { name = nome };
            Engine.MarkPrefab(o);
            return sprite;
        }

        /// <summary>Width of a ground block: a bit more than the 16:9 view (10 units high).</summary>
        private const float LarguraBloco = 18f;
    }
}
