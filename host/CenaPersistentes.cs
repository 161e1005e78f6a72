// The objects every scene holds: the save and the loading screen survive scene loads
// (DontDestroyOnLoad; a copy built by a later scene destroys itself in Awake, as in the game); the
// audio (AudioController) is rebuilt by every scene and takes the volumes from the previous one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Quametra.Audio;
using Quametra.kawaiideathudesu.idol;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>The idols the game ships data for, in the shop's order.</summary>
        public static readonly string[] Idols = { "Emmy", "Suu", "Gummy", "Abigail" };

        /// <summary>The names of the idols' skill sounds (SFXIdol._especificos), by idol: the
        /// AudioName the skills' Inspector fields give.</summary>
        public static readonly Dictionary<string, string[]> SonsHabilidade = new Dictionary<string, string[]>
        {
            { "Emmy", new[] { "ativarLapide", "agarrandoFa" } },
            { "Suu", new[] { "beijo" } },
            { "Gummy", new[] { "biterAttack" } },
            { "Abigail", new[] { "teddySurgindo", "teddyUsandoHabilidade" } }
        };

        /// <summary>
        /// IncludeFields lets the data files fill public fields, not only properties. The enum
        /// converter lets enum values be read by name from strings.
        /// </summary>
        private static readonly JsonSerializerOptions opcoesJson = new JsonSerializerOptions { IncludeFields = true, Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } };

        // The click-sound button lists of the scene being built (AudioController's _cliqueSFXButton, _foiceSFXButton).
        private static List<Button> botoesClique, botoesFoice;

        /// <summary>Reads a data file shipped under src/Data.</summary>
        public static T Dados<T>(string caminho)
        {
            // The path resolves under the app base directory. For example,
            // Dados("Idols/Emmy.json") reads <base>/Data/Idols/Emmy.json. A missing file makes
            // ReadAllText throw.
            string texto = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", caminho));
            return JsonSerializer.Deserialize<T>(texto, opcoesJson);
        }

        public static void Persistentes()
        {
            // The save uses the identifier "jogo.save" and loads in Awake, not in Start.
            KawaiiAutoSave save = Obj("KawaiiAutoSave").AddComponent<KawaiiAutoSave>();
            save.Identifier = "jogo.save";
            save.loadOnAwake = true;
            save.loadOnStart = false;

            GameObject loading = Obj("Loading");
            // The loading object gets one group per idol, in Idols order, each holding a
            // background SpriteRenderer.
            foreach (string idol in Idols)
            {
                GameObject grupo = Obj(idol, loading);
                Obj("Background-" + idol, grupo).AddComponent<SpriteRenderer>();
            }
            loading.AddComponent<Loading>();

            AudioCena();
        }

        /// <summary>The AudioController with its mixer and clip sets (volumes keep their Inspector defaults).</summary>
        private static void AudioCena()
        {
            // There is one Master mixer with two groups, Musica and SFX. Every sound below is
            // routed to one of them.
            AudioMixer master = new AudioMixer { name = "Master" };
            AudioMixerGroup musica = new AudioMixerGroup { name = "Musica", audioMixer = master };
            AudioMixerGroup sfx = new AudioMixerGroup { name = "SFX", audioMixer = master };

            // The start track lasts 30 s, the character menu 90 s, and each of the nine stage
            // tracks 120 s, all on the Musica group.
            Music musicas = new Music
            {
                _inicio_game = Som("musica-inicio", 30f, musica),
                _personagem = Som("musica-personagem", 90f, musica),
                _fase1 = Som("musica-fase1", 120f, musica),
                _fase2 = Som("musica-fase2", 120f, musica),
                _fase3 = Som("musica-fase3", 120f, musica),
                _fase4 = Som("musica-fase4", 120f, musica),
                _fase5 = Som("musica-fase5", 120f, musica),
                _fase6 = Som("musica-fase6", 120f, musica),
                _fase7 = Som("musica-fase7", 120f, musica),
                _fase8 = Som("musica-fase8", 120f, musica),
                _fase9 = Som("musica-fase9", 120f, musica)
            };

            // Click sounds are capped at 3. Entries built with Sons are two-variant pairs sharing
            // a single cap.
            SFX efeitos = new SFX
            {
                _vitoria_partida = Som("vitoria", 3f, sfx),
                _derrota_partida = Som("derrota", 3f, sfx),
                _plateia = Som("plateia", 20f, sfx),
                _clique = Som("clique", 0.3f, sfx, 3),
                _clique2 = Som("clique-foice", 0.5f, sfx, 3),
                _comprarIdol = Som("comprar-idol", 1.5f, sfx),
                _comprarFase = Som("comprar-fase", 1.5f, sfx),
                _AtivarHabilidadeSplash = Som("habilidade-splash", 1.5f, sfx),
                _upgradeIdol = Som("upgrade-idol", 1f, sfx),
                _SkullStar = new[] { Som("caveira1", 0.8f, sfx), Som("caveira2", 0.8f, sfx), Som("caveira3", 0.8f, sfx) },
                _fantasma = Sons("fantasma", 1.5f, sfx, 2),
                _fan_menina_spaw = Sons("menina-spawn", 1f, sfx, 2),
                _fan_magro_spaw = Sons("magro-spawn", 1f, sfx, 2),
                _fan_gordo_spaw = Sons("gordo-spawn", 1f, sfx, 2),
                _fan_menina_levando_dano = Sons("menina-dano", 0.5f, sfx, 3),
                _fan_magro_levando_dano = Sons("magro-dano", 0.5f, sfx, 3),
                _fan_gordo_levando_dano = Sons("gordo-dano", 0.5f, sfx, 3),
                _evaporando = Sons("evaporando", 1.2f, sfx, 3)
            };

            List<SFXIdol> sonsIdols = new List<SFXIdol>();
            foreach (string idol in Idols)
            {
                // Clip names use the lower-cased idol name. For example, "Emmy" gives
                // "emmy-ataque1-a" and "emmy-ataque1-b".
                string n = idol.ToLowerInvariant();
                List<AudioSnapShort> especificos = new List<AudioSnapShort>();
                // Indexing SonsHabilidade throws if an idol in Idols has no entry. The clip is
                // prefixed, but nome keeps the bare name. For example, Abigail gives clip
                // "abigail-teddySurgindo" with nome "teddySurgindo".
                foreach (string som in SonsHabilidade[idol])
                {
                    AudioSnapShort s = Som(n + "-" + som, 1f, sfx, 2);
                    s.nome = som;
                    especificos.Add(s);
                }
                sonsIdols.Add(new SFXIdol
                {
                    _tipo = Dados<IdolScriptable>("Idols/" + idol + ".json").skinsList[0].tipoIdol,
                    _attack1 = Sons(n + "-ataque1", 0.4f, sfx, 2),
                    _attack2 = Sons(n + "-ataque2", 0.4f, sfx, 2),
                    _attack3 = Sons(n + "-ataque3", 0.5f, sfx, 2),
                    _damage = Sons(n + "-dano", 0.5f, sfx, 1),
                    _attackOnEnemy = Sons(n + "-acerto", 0.3f, sfx, 3),
                    _attackOnVoid = Sons(n + "-vazio", 0.3f, sfx, 2),
                    _vitoria = Sons(n + "-vitoria", 2f, sfx, 1),
                    _derrota = Sons(n + "-derrota", 2f, sfx, 1),
                    _ativarHabilidade = Sons(n + "-habilidade", 1.5f, sfx, 1),
                    _especificos = especificos.ToArray()
                });
            }

            // Fresh lists are created on every call, so each scene's AudioController gets its own
            // click lists rather than the previous scene's.
            botoesClique = new List<Button>();
            botoesFoice = new List<Button>();
            AudioController audio = Obj("AudioController").AddComponent<AudioController>();
            Set(audio, "_master", master);
            Set(audio, "_music_audios", musicas);
            Set(audio, "_sfx_audios", efeitos);
            Set(audio, "_sfx_idol", sonsIdols.ToArray());
            Set(audio, "_cliqueSFXButton", botoesClique);
            Set(audio, "_foiceSFXButton", botoesFoice);
        }

        /// <summary>A sound: a blank clip of that length, its mixer group, a cap (0 = none).</summary>
        private static AudioSnapShort Som(string clip, float segundos, AudioMixerGroup grupo, int maximo = 0)
        {
            // The clip has only a name and a length. maximoAudios takes the cap as given, with 0
            // as the default when none is passed.
            return new AudioSnapShort { clip = new AudioClip { name = clip, length = segundos }, group = grupo, maximoAudios = maximo };
        }

        /// <summary>The two variants of a sound that is picked at random; the cap counts both.</summary>
        private static AudioSnapShort[] Sons(string clip, float segundos, AudioMixerGroup grupo, int maximo)
        {
            // The variants are suffixed "-a" and "-b", and both carry the same maximo value.
            return new[] { Som(clip + "-a", segundos, grupo, maximo), Som(clip + "-b", segundos, grupo, maximo) };
        }
    }
}
