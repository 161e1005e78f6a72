// The start: a console program that plays Unity's part. It registers the scene builders, loads the
// first scene, runs fixed-delta frames and reads the player's actions from standard input.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string cena = Cenas.Primeira;
            string modo = null, dificuldade = null;
            foreach (string arg in args)
            {
                if (arg == "--dev") Engine.DevelopmentBuild = true;
                else if (arg == "--sem-steam") Cenas.SemSteam = true;
                else if (arg.StartsWith("--scene=")) cena = arg.Substring(8);
                else if (arg.StartsWith("--data=")) Application.persistentDataPath = arg.Substring(7);
                else if (arg.StartsWith("--modo=")) modo = arg.Substring(7);
                else if (arg.StartsWith("--dificuldade=")) dificuldade = arg.Substring(14);
            }
            if (string.IsNullOrEmpty(Application.persistentDataPath))
                Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jogo-idol");
            Directory.CreateDirectory(Application.persistentDataPath);

            Iniciar(cena, modo, dificuldade);
            Console.WriteLine("[host] cena '" + SceneManager.GetActiveScene().name + "' pronta; digite 'help' para os comandos");

            Comandos comandos = new Comandos(Console.Out);
            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                // quit, or the game itself quit (Application.Quit).
                if (!comandos.Executar(linha) || Engine.QuitRequested) break;
            }
            Engine.Quit();
            return 0;
        }

        /// <summary>Registers the builders and loads the first scene (a stage with the mode and difficulty given).</summary>
        public static void Iniciar(string cena, string modo, string dificuldade)
        {
            Cenas.Registrar();
            // The stage's mode and difficulty, as the menu's mode buttons set them.
            if (modo != null || dificuldade != null) Cenas.DefinirModo(cena, modo ?? "TIMEATTACK", dificuldade ?? "Easy");
            SceneManager.LoadScene(cena);
            // The load happens at the end of the first frame; the scene's Start runs in the second.
            Engine.Step();
            Engine.Step();
        }
    }
}
