/*
 * Base of the three sub-factories; its getters return the sub-factories held by produtora, which
 * must be set before any getter is called.
 */
using UnityEngine;

namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    public class AbstractFactory
    {
        public FactoryProduce produtora;

        public FactoryInimigos getInimigo()
        {
            return this.produtora.Inimigo;
        }
        public FactoryFantasmas getFantasma()
        {
            return this.produtora.Fantasma;
        }
        public FactoryEffect getEffect()
        {
            return this.produtora.Efeito;
        }
    }
}
