using UnityEngine;

namespace Quametra
{
    /// <summary>
    /// Base dos scripts do jogo: chama Initialize uma vez e ouve as mensagens da partida do
    /// Messenger ("comecar", "pausar", "habilidade", "acabar", "paralizarAcao"), guardando o estado
    /// nas flags e avisando pelos metodos virtuais.
    /// Não declara Awake nem Update: as subclasses têm os seus e a Unity chama só o mais derivado.
    /// </summary>
    public class QuametraBehaviour : MonoBehaviour
    {
        protected bool partidaComecou;
        protected bool partidaPausada;
        protected bool usarHabilidade;
        protected bool partidaAcabou;
        protected bool paralizarAcao;

        private bool inscrito;
        private bool inicializado;

        // Estado da partida da scene atual, para quem se inscreve depois das mensagens (objetos
        // ligados ou instanciados mais tarde). Vale enquanto o marcador, um objeto da scene,
        // existir: carregar outra scene o destrói e o estado volta ao inicial.
        private static GameObject marcadorEstado;
        private static bool estadoInscrito;
        private static bool estadoComecou;
        private static bool estadoPausada;
        private static bool estadoHabilidade;
        private static bool estadoAcabou;
        private static bool estadoParalizar;

        /// <summary>
        /// A inscrição é feita ao ligar o objeto, antes de qualquer Start da scene, então todos já
        /// ouvem o "comecar" que o InicioPartida envia do seu Initialize, seja qual for a ordem.
        /// </summary>
        protected virtual void OnEnable()
        {
            if (inscrito)
                return;
            inscrito = true;

            inscreverEstado();
            if (marcadorEstado != null)
            {
                partidaComecou = estadoComecou;
                partidaPausada = estadoPausada;
                usarHabilidade = estadoHabilidade;
                partidaAcabou = estadoAcabou;
                paralizarAcao = estadoParalizar;
            }

            Messenger.AddListener("comecar", ouvirComecar);
            Messenger.AddListener<bool>("pausar", ouvirPausar);
            Messenger.AddListener<bool>("habilidade", ouvirHabilidade);
            Messenger.AddListener<bool>("acabar", ouvirAcabar);
            Messenger.AddListener<bool>("paralizarAcao", ouvirParalizarAcao);
        }

        /// <summary>
        /// Um objeto desligado (SetActive(false)) antes do seu primeiro frame, como as instâncias
        /// dos pools que as fabricas desligam logo depois do Instantiate, é inicializado aqui.
        /// Assim o Initialize, que pode desligar o objeto (AcaoInimigo), roda antes do spawn e não
        /// esconde de novo o objeto que o spawner ligou.
        /// </summary>
        protected virtual void OnDisable()
        {
            // Destruido ou com o componente desligado, activeSelf continua true: nada a fazer.
            if (!inicializado && !gameObject.activeSelf)
            {
                inicializar();
            }
        }

        /// <summary>
        /// Chamado pela Unity antes do primeiro frame (ou de fora, como na Idol); o Initialize roda
        /// uma vez só.
        /// </summary>
        public virtual void Start()
        {
            inicializar();
        }

        public virtual void Initialize()
        {
        }

        public virtual void LateUpdate()
        {
        }

        protected virtual void comecarPartida()
        {
            partidaComecou = true;
        }

        protected virtual void pausarPartida(bool status)
        {
            partidaPausada = status;
        }

        protected virtual void ativarHabilidade(bool status)
        {
            usarHabilidade = status;
        }

        /// <summary>
        /// status false é continuar depois da derrota; quem sobrescreve pode atrasar o
        /// base.acabarPartida(false) para só então voltar ao jogo (EnemyController).
        /// </summary>
        protected virtual void acabarPartida(bool status)
        {
            partidaAcabou = status;
        }

        private void inicializar()
        {
            if (inicializado)
                return;
            inicializado = true;
            Initialize();
        }

        #region mensagens
        private void ouvirComecar()
        {
            comecarPartida();
        }

        private void ouvirPausar(bool status)
        {
            pausarPartida(status);
        }

        private void ouvirHabilidade(bool status)
        {
            ativarHabilidade(status);
        }

        private void ouvirAcabar(bool status)
        {
            acabarPartida(status);
        }

        private void ouvirParalizarAcao(bool status)
        {
            paralizarAcao = status;
        }
        #endregion

        #region estado da scene
        private static void inscreverEstado()
        {
            if (estadoInscrito)
                return;
            estadoInscrito = true;
            Messenger.AddListener("comecar", () => { estadoAtual(); estadoComecou = true; });
            Messenger.AddListener<bool>("pausar", status => { estadoAtual(); estadoPausada = status; });
            Messenger.AddListener<bool>("habilidade", status => { estadoAtual(); estadoHabilidade = status; });
            Messenger.AddListener<bool>("acabar", status => { estadoAtual(); estadoAcabou = status; });
            Messenger.AddListener<bool>("paralizarAcao", status => { estadoAtual(); estadoParalizar = status; });
        }

        /// <summary>
        /// A primeira mensagem de uma scene começa o estado dela do zero.
        /// </summary>
        private static void estadoAtual()
        {
            if (marcadorEstado != null)
                return;
            marcadorEstado = new GameObject("[EstadoPartida]");
            estadoComecou = false;
            estadoPausada = false;
            estadoHabilidade = false;
            estadoAcabou = false;
            estadoParalizar = false;
        }
        #endregion
    }
}
