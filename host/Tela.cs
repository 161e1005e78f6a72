// The screen print: what a player would see of the UI, as text.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class Tela
    {
        /// <summary>The first active object of that name holding a T.</summary>
        public static T Achar<T>(string nome) where T : Component
        {
            return Engine.LiveObjects
                .Where(o => o.name == nome && Visivel(o))
                .Select(o => o.GetComponent<T>())
                .FirstOrDefault(c => c != null);
        }

        /// <summary>Active, and not scaled to zero (a panel that GUIAnimator closed).</summary>
        private static bool Visivel(GameObject o) => o.activeInHierarchy && o.transform.lossyScale != Vector3.zero;

        public static void Imprimir(TextWriter saida)
        {
            saida.WriteLine("== cena " + SceneManager.GetActiveScene().name);
            var conquistas = Steamworks.SteamUserStats.UnlockedAchievements;
            saida.WriteLine("[steam] conquistas: " + (conquistas.Count == 0 ? "nenhuma" : string.Join(" | ", conquistas)));
            Camera camera = Camera.main;
            if (camera != null)
                saida.WriteLine("[câmera] x " + Num(camera.transform.position.x) + " y " + Num(camera.transform.position.y) + " vista " + Num(camera.rect.y) + " " + Num(camera.rect.height));
            if (Loading.Instance != null && Loading.Instance.gameObject.activeInHierarchy)
                saida.WriteLine("[loading] tela de loading");
            foreach (GameObject o in Engine.LiveObjects.Where(Visivel))
            {
                if (o.name.Contains("Panel") || o.name.Contains("Painel"))
                    saida.WriteLine("[painel] " + o.name);
                Text texto = o.GetComponent<Text>();
                if (texto != null && texto.enabled && !string.IsNullOrEmpty(texto.text))
                    saida.WriteLine("[texto] " + o.name + ": " + texto.text);
                Slider slider = o.GetComponent<Slider>();
                if (slider != null)
                    saida.WriteLine("[slider] " + o.name + ": " + slider.value + " de " + slider.maxValue);
                Button botao = o.GetComponent<Button>();
                if (botao != null)
                    saida.WriteLine("[botão] " + o.name + (botao.interactable ? "" : " (desligado)"));
                AudioSource som = o.GetComponent<AudioSource>();
                if (som != null && som.isPlaying)
                    saida.WriteLine("[som] " + o.name + ": " + som.clip.name + " volume " + Num(som.volume));
            }
        }

        private static string Num(float valor) => valor.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
    }
}
