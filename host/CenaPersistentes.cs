// The objects every scene holds that survive scene loads (DontDestroyOnLoad): the save, the loading
// screen and the audio. A copy built by a later scene destroys itself in Awake, as in the game.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>The idols the game ships data for, in the shop's order.</summary>
        public static readonly string[] Idols = { "Emmy", "Suu", "Gummy", "Abigail" };

        private static readonly JsonSerializerOptions opcoesJson = new JsonSerializerOptions { IncludeFields = true, Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

        /// <summary>Reads a data file shipped under src/Data.</summary>
        public static T Dados<T>(string caminho)
        {
            string texto = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", caminho));
            return JsonSerializer.Deserialize<T>(texto, opcoesJson);
        }

        public static void Persistentes()
        {
            KawaiiAutoSave save = Obj("KawaiiAutoSave").AddComponent<KawaiiAutoSave>();
            save.Identifier = "kawaiideathudesu.save";
            save.loadOnAwake = true;
            save.loadOnStart = false;

            GameObject loading = Obj("Loading");
            foreach (string idol in Idols)
            {
                GameObject grupo = Obj(idol, loading);
                Obj("Background-" + idol, grupo).AddComponent<SpriteRenderer>();
            }
            loading.AddComponent<Loading>();
        }
    }
}
