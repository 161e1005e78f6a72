/*
 * Pools effect GameObjects made from several prefabs and hands out an inactive one when asked,
 * creating a new one when none is free. The pool is filled in Start after produtora has been set
 * by FactoryProduce.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    [System.Serializable]
    public  class FactoryEffect : AbstractFactory
    {
        [Header("Prefabs dos efeitos que serão instanciados nessa fase")]
        [SerializeField]
        private GameObject[] _prefabEfeitos;
        
        [Space(10)]
        [ReadOnly]
        [SerializeField]
        private List<GameObject> _efeitosInstanciados;       

        [Space(10)]
        [Header("Numero de PreInstancias do pool de objects")]
        [SerializeField]
        private int preInstancia = 5;

        public void Iniciar()
        {
        }

        /// <summary>
        /// Pre-creates preInstancia effects, cycling through the prefabs in order; with 3 prefabs
        /// and 5 instances the indices are 0, 1, 2, 0, 1. Each is deactivated so it counts as free.
        /// </summary>
        public void Start()
        {
            int escolhido = 0;
            for (int i = 0; i < this.preInstancia; i++)
            {
                GameObject go = this.instanciarEfeito(escolhido);
                go.SetActive(false);
                escolhido++;
                if (escolhido>=_prefabEfeitos.Length)
                {
                    escolhido = 0;
                }
            }
        }

        /// <summary>
        /// Reuses the first inactive effect of any prefab. Only when all are in use does it create
        /// one from a random prefab, which grows the pool.
        /// </summary>
        public GameObject getEfeitoInstancia()
        {
            GameObject escolhidoGo = null;
            foreach (GameObject go in this._efeitosInstanciados)
            {
                if (go.activeSelf == false)
                {
                    escolhidoGo = go;
                    break;
                }
            }

            if (escolhidoGo != null)
            {
                escolhidoGo.SetActive(true);
                return escolhidoGo;
            }
            int escolhido = UnityEngine.Random.Range(0, _prefabEfeitos.Length);
            return instanciarEfeito(escolhido);
        }

        private GameObject instanciarEfeito(int escolhido)
        {
            GameObject go = this.produtora.Instanciar(this._prefabEfeitos[escolhido]);

            this._efeitosInstanciados.Add(go);
            // New effects come back active; Start switches its pre-created ones off again.
            go.SetActive(true);
            return go;
        }
    }
}
