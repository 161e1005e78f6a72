using UnityEngine;
using Quametra.kawaiideathudesu.idol;

namespace Quametra.kawaiideathudesu.loja
{
    /// <summary>
    /// Scene singleton: Awake stores the last created instance, and controllers reach it during
    /// Start, so it must exist before they start.
    /// </summary>
    public class IdolShop : MonoBehaviour
    {
        public static IdolShop Instance;


        [Header("Configuração da Compra de Idol (não inclui Skins)")]
        [SerializeField]
        PersonagemController[] _idolShop;

        [Header("Configuração da Seleção de Idols (botões de esque e direita)")]
        [SerializeField]
        SelecaoPersonagem _personagens;


        private void Awake()
        {
            Instance = this;
        }
        private void Start()
        {
            // Controllers start before the carousel, since the carousel's enable step calls
            // ReStart on them.
            foreach (PersonagemController persona in _idolShop)
            {
                persona.Start();
            }
            _personagens.Start();
        }
        private void Update()
        {
            // Cada vez que a caixa de compra é ativada precisamos atualizar seu estado, está disponível para compra, não esta disponível
            for (int i = 0; i < _idolShop.Length; i++)
            {
                _idolShop[i].Update();
            }
        }

        /// <summary>
        /// Componentes da loja precisam ser atividados a cada vez que o player realiza um item loja
        /// </summary>
        /// <param name="idol">Idol que deseja atualizar</param>
        /// <param name="habilitar">Status da idol (atualizar,)</param>
        public void HabilitarIdolComponentesLoja(Idol idol, bool habilitar)
        {
            foreach(PersonagemController persona in _idolShop)
            {
                if(idol.tipoIdol == persona.Idol.tipoIdol && habilitar)
                {
                    persona.ReStart();
                }
            }
        }

        /// <summary>
        /// Instanciar Objetos na cena
        /// </summary>
        /// <param name="o">Objeto de Prefab</param>
        /// <returns>GameObject com o Objeto instanciado</returns>
        public GameObject Instanciar(GameObject o)
        {
            return Instantiate(o);
        }
    }
}
