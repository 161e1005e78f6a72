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
                .Where(o => o.name == nome && o.activeInHierarchy)
                .Select(o => o.GetComponent<T>())
                .FirstOrDefault(c => c != null);
        }

        public static void Imprimir(TextWriter saida)
        {
            saida.WriteLine("== cena " + SceneManager.GetActiveScene().name);
            foreach (GameObject o in Engine.LiveObjects.Where(o => o.activeInHierarchy))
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
            }
        }
    }
}
