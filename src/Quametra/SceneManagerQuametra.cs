using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Quametra
{
    /// <summary>
    /// Carrega uma scene pelo nome, mostrando antes a tela de loading (como o ModoJogo faz).
    /// </summary>
    public class SceneManagerQuametra : MonoBehaviour
    {
        [Tooltip("Tempo que a tela de loading fica visivel antes de comecar a carregar a scene")]
        [SerializeField] float tempoLoading = 0.5f;

        public void _carregarScene(string sceneName)
        {
            if (Loading.Instance != null)
            {
                Loading.Instance._habilitarLoading(true);
            }
            StartCoroutine(carregarSceneEnumerator(tempoLoading, sceneName));
        }

        IEnumerator carregarSceneEnumerator(float tempo, string nome)
        {
            yield return new WaitForSeconds(tempo);
            SceneManager.LoadSceneAsync(nome);
        }
    }
}
