using System.Collections.Generic;
using UnityEngine;
using Quametra.save;

namespace Quametra.kawaiideathudesu.idol
{
    /// <summary>
    /// Base for idol abilities. ativarHabilidade plays the intro, kills every active enemy, then
    /// calls _lancarHabilidade after tempoImagemSkill; subclasses call finalizarHabilidade to
    /// begin.
    /// </summary>
    public class HabilidadeIdol : QuametraBehaviour
    {
        [SerializeField]
        protected bool habilidadeAtivada;
        [Header("Habilidade Manipula Ataque, Movimento da Idol")]
        [ReadOnly]
        [SerializeField]
        protected bool manipularAtaque;
        [ReadOnly]
        [SerializeField]
        protected bool manipularMovimento;
        [ReadOnly]
        [SerializeField]
        protected bool manipularDamage;

        [Header("Caracteristicas Herdadas")]
        [SerializeField]
        protected float tempoImagemSkill = .5f;
        protected TremerCamera _shake;
        protected FlashEffectCamera _flash;
        protected SpriteRenderer _idolRender;
        protected Idol _idol;
        protected SkinIdol.SkinHabilidade[] skinsHabilidade;

        #region propriedades
        public bool HabilidadeAtivada { get => habilidadeAtivada; set => habilidadeAtivada = value; }
        public SkinIdol.SkinHabilidade[] SkinsHabilidade { get => skinsHabilidade; set => skinsHabilidade = value; }
        public bool ManipularAtaque { get => manipularAtaque; set => manipularAtaque = value; }
        public bool ManipularMovimento { get => manipularMovimento; set => manipularMovimento = value; }
        public bool ManipularDamage { get => manipularDamage; set => manipularDamage = value; }
        #endregion

        #region Sobrescrever metodos da classe pai QuametraBehaviour
        public override void Start()
        {
            base.Start();
        }
        public override void Initialize()
        {
            base.Initialize();
            // Requires Camera.main to have TremerCamera and FlashEffectCamera components, or the
            // later shake and flash calls fail.
            _shake = Camera.main.GetComponent<TremerCamera>();
            _flash = Camera.main.GetComponent<FlashEffectCamera>();
            _idol = ControladorIdol.Instance.getIdol();
            _idolRender = _idol.GetComponent<SpriteRenderer>();

        }
        #endregion

        #region Metodos da Classe
        //essa funcao é chamada antes da habilidade de fato aparecer na tela
        public virtual void _lancarHabilidade()
        {
        }
        //essa funcao é ativada quando clica-se na mao do idol o layout da skill começa a aparecer
        public virtual void ativarHabilidade()
        {
            Messenger.Broadcast("habilidade", true);

            //faz a tela tremer quando ativa habilidaddes
            _shake.ShakeCameraOnce(_shake.parametroCustomizado(10, 20, 0, 1,new Vector3(0.3f,0.3f,0f)));

            //faz a tela brilhar quando ativa habilitades
            _flash._FlashLight();

            // troca as layers para aparecer na frente de tudo
            trazerIdolFrente();

            // Damage 1000 with the evaporate death clears the screen when the skill fires.
            foreach (var obj in inimigo.EnemyController.Instance.FactoryInimigo.InimigosAtivos())
            {
                // elimina cada inimigo ativo no momento da ativacao da habilidade
                obj.GetComponent<inimigo.AcaoInimigo>().golpeadoHabilidade(inimigo.TipoMorteEnum.evaporar, 1000, 0);
            }
            // exibeImagem Skill, o parametro é o tempo que a imagem fica em cima do idol
            Messenger.Broadcast("_exibirImgemSkill", tempoImagemSkill);

            //depois do tempo da imagem da skill roda o metodo para lançar a habilidade
            Invoke("_lancarHabilidade", tempoImagemSkill);
        }
        //essa funcao é chamada depois a habilidade terminar de ser animada
        public virtual void finalizarHabilidade()
        {
            // Subclasses that override this should call base so the "habilidade" false broadcast
            // still goes out.
            habilidadeAtivada = true;
            Messenger.Broadcast("habilidade", false);

        }
        //troca a camada de renderizaçao para ser exibida em cima das outras imagens
        protected void trazerIdolFrente()
        {
            _idolRender.sortingLayerName = "skill";
            _idolRender.sortingOrder = 1;
        }

        //traz a camada para a original de renderizaçao
        protected void trazerIdolTras()
        {
            _idolRender.sortingLayerName = "personagem";
            _idolRender.sortingOrder = 0;
        }
        public virtual void Damage(float Valor)
        {

        }
        /// <summary>
        /// The list is passed by value: when it is null, the new list made here is not seen by the
        /// caller, so pooling only works with a list that already exists.
        /// </summary>
        protected GameObject RecuperarObjetoPool(List<GameObject> lista, GameObject prefab, Vector2 posicaoInstanciar, Transform parent = null)
        {

            if (lista == null)
            {
                lista = new List<GameObject>();
            }
            foreach (var obj in lista)
            {
                // Reuses the first inactive object; only its position is reset, not its rotation
                // or parent.
                if (!obj.activeSelf) //caso já exista um objeto instanciado ele pega o primeiro que nao esta sendo utilizado
                {
                    obj.SetActive(true);
                    obj.transform.position = posicaoInstanciar;
                    return obj;
                }
            }

            GameObject go = null;


            if (parent != null)
            {
                go = Instantiate(prefab, posicaoInstanciar, Quaternion.identity, parent);
                // The parent is only used at creation and is removed right after, so the object
                // keeps its world position but ends up at the scene root.
                go.transform.parent = null;
            }
            else
                go = Instantiate(prefab, posicaoInstanciar, Quaternion.identity);

            go.SetActive(true);
            lista.Add(go);
            return go;
        }

        public virtual RuntimeAnimatorController TrocarSkinHabilidade(string nome)
        {
            // The skin's abilities are looked up once and cached; changing skin later will not
            // refresh them while the field is not null.
            if (skinsHabilidade == null)//caso a habilidade nao tenha recuperado as habilidades daquela skill 
            {
                //coloca a habilidade atual coomo a habilidade daquela skin escolhida
                foreach (var skinSalva in KawaiiAutoSave.Instance.kawaiiSaveFile.skins[_idol.nomeTipo])
                {
                    if (skinSalva.escolhida)
                    {

                        foreach (var skin in _idol._skinIdol)
                        {
                            // When several skins match, the last one wins.
                            if (skin.tipoSkin == skinSalva.tipoRoupa)
                            {
                                skinsHabilidade = skin.habilidadeSkin;
                            }
                        }
                    }
                }

            }
            //caso depois da verificaçao a skin atual da idol nao tenha habilidade 
            if (skinsHabilidade == null)
            {
                return null;
            }

            foreach (var item in skinsHabilidade)
            {
                if (item.nome == nome)
                {
                    return item.AnimadorCriacaoObjecto;
                }
            }
            // Returns null when no ability has this name; callers must handle that.
            return null;
        }
        #endregion


    }


}
