/*
 * Pools enemy (fan) GameObjects, choosing which prefab to spawn by weighted random. Iniciar builds
 * the prefab list for the current difficulty, one pool list per prefab, and a weight per prefab.
 * Start then pre-creates preInstances inactive copies of each. getInimigoInstancia returns a
 * pooled or new instance. The query methods scan every pooled enemy for active ones, for finishing
 * checks and nearest-target lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using Quametra.kawaiideathudesu.inimigo;
using System.Linq;

namespace Quametra.kawaiideathudesu.inimigo.Factory
{
    [System.Serializable]
    public  class FactoryInimigos : AbstractFactory
    {
        [Header("Lista de conteiners contendo os prefabs dos fãs/dificuldade")]
        [SerializeField]
        private ConteinerEnemyPrefab[] _easy;
        [SerializeField]
        private ConteinerEnemyPrefab[] _medium;
        [SerializeField]
        private ConteinerEnemyPrefab[] _Hard;

        [Header("Prefabs dos Inimigos que serão instanciados nessa fase")]
        [ReadOnly][SerializeField]
        private GameObject[] _prefabInimigos;

        [Header("Informe o Numero da Fase")]
        public int numeroFase = 1;
        [Header("Numero de Pre-Instancias no Pool de Objects")]
        public int preInstances = 5;

        [Space(10)]
        private Dictionary<int, List<GameObject>> _inimigosInstanciados;
        /// <summary>
        /// Weight for each prefab, taken from its AcaoInimigo.Probabilidade; kept at the same index
        /// as _prefabInimigos.
        /// </summary>
        private float[] _probabilidadeInimigos;
        /// <summary>
        /// Holds 0..n-1, the values WeightedChoice picks from; each is both a prefab index and a
        /// pool key.
        /// </summary>
        private int[] _chavesPrefabs;

        /// <summary>
        /// Grows by one for every enemy ever created, so each new instance draws above all earlier
        /// ones.
        /// </summary>
        private int indexOrderSortLayer=0;

        /// <summary>
        /// Must run before Start and before any spawn request. The phase number is synced with the
        /// static EnemyController._numeroFase: a nonzero static value wins, otherwise this
        /// factory's value is written to it.
        /// </summary>
        public void Iniciar()
        {
            if (EnemyController._numeroFase != 0)
            {
                this.numeroFase = EnemyController._numeroFase;
            } else
            {
                EnemyController._numeroFase = this.numeroFase;
            }

            ConteinerEnemyPrefab[] lista = null;

            // Easy uses only easy prefabs. Medium uses medium then easy, and any other level uses
            // hard, medium, then easy. With 2 hard, 1 medium and 3 easy on Hard, indices 0-1 are
            // hard, 2 is medium and 3-5 are easy.
            if (recuperarFaseEscolhida() == DificuldadeShow.Easy)
            {
                lista = this._easy;
            } else if (recuperarFaseEscolhida() == DificuldadeShow.Medium)
            {
                List<ConteinerEnemyPrefab> mix = new List<ConteinerEnemyPrefab>();
                mix.AddRange(this._medium);
                mix.AddRange(this._easy);

                lista = mix.ToArray();
            } else
            {
                List<ConteinerEnemyPrefab> mix = new List<ConteinerEnemyPrefab>();
                mix.AddRange(this._Hard);
                mix.AddRange(this._medium);
                mix.AddRange(this._easy);

                lista = mix.ToArray();
            }

            _prefabInimigos = new GameObject[lista.Length];

            for(int i = 0; i < lista.Length; i++)
            {
                _prefabInimigos[i] = lista[i].prefab;
            }

            this._inimigosInstanciados = new Dictionary<int, List<GameObject>>();
            this._probabilidadeInimigos = new float[this._prefabInimigos.Length];
            this._chavesPrefabs = new int[this._prefabInimigos.Length];
            
            for (int i = 0; i < this._prefabInimigos.Length; i++)
            {

                this._inimigosInstanciados.Add(i, new List<GameObject>());
                // Every prefab must carry an AcaoInimigo, since its Probabilidade is read here.
                this._probabilidadeInimigos[i] = this._prefabInimigos[i].GetComponent<AcaoInimigo>().Probabilidade;
                this._chavesPrefabs[i] = i;
            }

        }

        /// <summary>
        /// Creates preInstances disabled copies per prefab; with 6 prefabs and 5 each, 30 enemies
        /// exist before the first spawn.
        /// </summary>
        public void Start()
        {
            for (int i = 0; i < this._inimigosInstanciados.Count; i++)
            {
                for (int a = 0; a < this.preInstances; a++)
                {
                    GameObject escolhidoGo = this.instanciarInimigo(this._inimigosInstanciados.ElementAt(i).Key);
                    escolhidoGo.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Converts the raw weights with probabilisticCalc, then draws one prefab index from
        /// _chavesPrefabs using the converted weights. Both steps run on every request.
        /// </summary>
        private int escolherInimigo()
        {
            float[] probabilidadeReal = Quametra.QuametraRandom<int>.probabilisticCalc(this._probabilidadeInimigos);

            return Quametra.QuametraRandom<int>.WeightedChoice(this._chavesPrefabs, probabilidadeReal);
        }

        /// <summary>
        /// Only instances of the drawn kind are checked for a free one. A new instance is created
        /// only when all of that kind are active.
        /// </summary>
        public GameObject getInimigoInstancia()
        {
            int escolhido = escolherInimigo();
            GameObject escolhidoGo = null;
            foreach (GameObject go in this._inimigosInstanciados[escolhido])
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

            escolhidoGo = instanciarInimigo(escolhido);
            // Desligado e religado como as pre-instancias: o Initialize, que desliga o fã, roda antes do spawn.
            escolhidoGo.SetActive(false);
            escolhidoGo.SetActive(true);
            return escolhidoGo;
        }

        private GameObject instanciarInimigo(int escolhido)
        {
            GameObject go = this.produtora.Instanciar(this._prefabInimigos[escolhido]);

            this._inimigosInstanciados[escolhido].Add(go);
            // Each instance needs a SpriteRenderer; the order is fixed at creation, so a reused
            // instance keeps its first order.
            go.GetComponent<SpriteRenderer>().sortingOrder = indexOrderSortLayer;
            indexOrderSortLayer++;
            return go;
        }

        public DificuldadeShow recuperarFaseEscolhida()
        {
            return Quametra.kawaiideathudesu.inimigo.EnemyController._enemyLevel;
        }

        /// <summary>
        /// Returns true as soon as one active enemy is found in any pool list, and false when none
        /// are active.
        /// </summary>
        public bool verificarInstanciaAtiva()
        {
            bool inimigoAtivo = false;
            foreach(KeyValuePair<int, List<GameObject>> enemyContents in _inimigosInstanciados)
            {
                foreach(GameObject o in enemyContents.Value)
                {
                    if (o.activeSelf)
                    {
                        inimigoAtivo = true;
                        break;
                    }
                }
                if (inimigoAtivo)
                {
                    break;
                }
            }

            return inimigoAtivo;
        }

        /// <summary>
        /// Builds a new list of every active enemy on each call, across all kinds.
        /// </summary>
        public List<GameObject> InimigosAtivos()
        {
            List<GameObject> ativos = new List<GameObject>();
            foreach (KeyValuePair<int, List<GameObject>> enemyContents in _inimigosInstanciados)
            {
                foreach (GameObject o in enemyContents.Value)
                {
                    if (o.activeSelf)
                    {
                        ativos.Add(o);
                        
                    }
                }
            }
            return ativos;
        }

        /// <summary>
        /// When DirecaoFa is true, only active enemies strictly right of posicionCentral.x are
        /// considered; when false, those at or left of it. The nearest candidate by 2D distance is
        /// returned, or null if none qualify. Because the comparison is &lt;=, on a tie the later
        /// candidate wins. With the center at x 0, enemies at x 2 and 5 and DirecaoFa true, the one
        /// at x 2 is returned.
        /// </summary>
        public GameObject InimigoAtivado(Vector2 posicaoCentral, bool DirecaoFa)
        {
            GameObject go = null;

            List<GameObject> inimigosAtivos = new List<GameObject>();
            foreach (KeyValuePair<int, List<GameObject>> enemyContents in _inimigosInstanciados)
            {
                foreach (GameObject enemy in enemyContents.Value)
                {
                    if (DirecaoFa)
                    {
                        if (enemy.activeSelf)
                        {
                            if (enemy.transform.position.x > posicaoCentral.x)
                            {
                                inimigosAtivos.Add(enemy);
                            }
                        }
                    } else
                    {
                        if (enemy.activeSelf)
                        {
                            if (enemy.transform.position.x <= posicaoCentral.x)
                            {
                                inimigosAtivos.Add(enemy);
                            }
                        }

                    }
                    
                }
            }
            if (inimigosAtivos.Count == 0)
                return null;

            go = inimigosAtivos[0];
            foreach (GameObject enemy in inimigosAtivos)
            {
                if (Vector2.Distance(enemy.transform.position, posicaoCentral) <= Vector2.Distance(go.transform.position, posicaoCentral))
                {
                    go = enemy;
                }
            }
            
            return go;
        }
    }
}
