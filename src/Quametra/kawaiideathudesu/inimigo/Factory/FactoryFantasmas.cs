/*
 * Pools ghost GameObjects, one list per prefab index. Iniciar must run first to create the lists,
 * then Start fills each with preInstancia inactive copies. getFantasmaInstancia picks a random
 * prefab and reuses an inactive copy of that kind, or instantiates a new one into that kind's
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    [System.Serializable]
    public  class FactoryFantasmas : AbstractFactory
    {
        [Header("Prefabs dos fantasmas que serão instanciados nessa fase")]
        [SerializeField]
        private GameObject[] _prefabFantasmas;

        [Space(10)]
        [Header("Numero de Pre Instancias de fantasmas")]
        [SerializeField]
        private int preInstancia = 10;
        
        [Space(10)]
        private Dictionary<int, List<GameObject>> _fantasmasInstanciados;
       
        /// <summary>
        /// Creates one empty list per prefab, keyed by the prefab index that instanciarFantasma and
        /// getFantasmaInstancia use.
        /// </summary>
        public void Iniciar()
        {
            this._fantasmasInstanciados = new Dictionary<int, List<GameObject>>();

            for (int i = 0; i < this._prefabFantasmas.Length; i++)
            {

                this._fantasmasInstanciados.Add(i, new List<GameObject>());
            }
        }

        /// <summary>
        /// With 3 prefabs and preInstancia 10, 30 ghosts are created here, 10 per kind.
        /// </summary>
        public void Start()
        {
            for (int i = 0; i < this._fantasmasInstanciados.Count; i++)
            {
                for (int a = 0; a < this.preInstancia; a++)
                {
                    GameObject escolhidoGo = this.instanciarFantasma(this._fantasmasInstanciados.ElementAt(i).Key);
                    escolhidoGo.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The kind is chosen before any free copy is looked for, so a free copy of another kind is
        /// never used. When every copy of the chosen kind is active, the pool grows by one.
        /// </summary>
        public GameObject getFantasmaInstancia()
        {
            int escolhido = UnityEngine.Random.Range(0, _prefabFantasmas.Length);
            GameObject escolhidoGo = null;
            foreach (GameObject go in this._fantasmasInstanciados[escolhido])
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

            return instanciarFantasma(escolhido);
        }

        private GameObject instanciarFantasma(int escolhido)
        {
            GameObject go = this.produtora.Instanciar(this._prefabFantasmas[escolhido]);

            this._fantasmasInstanciados[escolhido].Add(go);
            return go;
        }
    }
}
