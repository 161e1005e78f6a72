/*
 * Owns the enemy, ghost and effect sub-factories, edited in the inspector, and wires each one back
 * to itself. In Awake it gives every sub-factory this as produtora and calls Iniciar. In Start it
 * pre-fills the pools, so the pools exist before any Start-time spawning. recuperarFabrica then
 * gives callers a sub-factory by type. All instances are created through Instanciar.
 */
using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;

namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    public  class FactoryProduce : MonoBehaviour
    {
        /// <summary>
        /// Not serialized; it is created in Awake only so recuperarFabrica can reach the
        /// sub-factories through its getters.
        /// </summary>
        private AbstractFactory abstractFacory;

        [SerializeField]
        private FactoryInimigos inimigo;

        [SerializeField]
        private FactoryFantasmas fantasma;
        [SerializeField]
        private FactoryEffect efeito;

        private void Awake()
        {
            abstractFacory = new AbstractFactory();
            abstractFacory.produtora = this;

            inimigo.produtora = this;
            inimigo.Iniciar();

            fantasma.produtora = this;
            fantasma.Iniciar();

            efeito.produtora = this;
            efeito.Iniciar();
        }

        /// <summary>
        /// Runs after every Awake, so the dictionaries created in each Iniciar exist before the
        /// pools are filled.
        /// </summary>
        private void Start()
        {
            efeito.Start();
            fantasma.Start();
            inimigo.Start();
        }

        /// <summary>
        /// Returns the sub-factory typed as AbstractFactory; callers still call getInimigo,
        /// getFantasma or getEffect on it, which works because every sub-factory's produtora is
        /// this. An unknown type logs an error and returns null.
        /// </summary>
        public AbstractFactory recuperarFabrica(TipoFactoryEnum tipo)
        {
            switch (tipo)
            {
                case TipoFactoryEnum.inimigos:
                    return abstractFacory.getInimigo();
                case TipoFactoryEnum.fantasmas:
                    return abstractFacory.getFantasma();
                case TipoFactoryEnum.efeitos:
                    return abstractFacory.getEffect();
                default:
                    Debug.LogError("A fabrica informada não existe. Por favor crie a fabrica desejada");
                    break;
            }
            return null;
        }

        /// <summary>
        /// Instantiates with no parent and the prefab's own transform; the factories position
        /// objects afterwards.
        /// </summary>
        public GameObject Instanciar(GameObject o)
        {
            return GameObject.Instantiate(o);
        }
        #region acessores
        public FactoryInimigos Inimigo { get => inimigo; set => inimigo = value; }
        public FactoryFantasmas Fantasma { get => fantasma; set => fantasma = value; }
        public FactoryEffect Efeito { get => efeito; set => efeito = value; }
        #endregion
    }
}
