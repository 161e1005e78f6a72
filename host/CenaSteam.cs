// The Steam objects every scene holds: SteamManager (Steamworks.NET's script, pumps the callbacks),
// SteamAchievements with its Achiviments thresholds, and SteamRank (leaderboards). They are kept across
// loads (DontDestroyOnLoad); the copies a later scene builds destroy themselves in Awake.
using Quametra.Steam;
using UnityEngine;

namespace Host
{
    public static partial class Cenas
    {
        /// <summary>Host start option --sem-steam: the scenes hold no SteamManager (Steam not running).</summary>
        public static bool SemSteam;

        /// <summary>Adds the Steam objects to the scene being built (every scene holds the same ones).</summary>
        public static void Steam(string cena)
        {
            if (!SemSteam)
            {
                Obj("SteamManager").AddComponent<SteamManager>();
            }

            SteamAchievements conquistas = Obj("SteamAchievements").AddComponent<SteamAchievements>();
            conquistas._DontDestroyOnLoad = true;
            // The Inspector's thresholds, lowered where the default asks for hours of play; the rest
            // keep their defaults.
            Achiviments limites = new Achiviments();
            Set(limites, "souApenasUmFa", 1);
            Set(limites, "EstilistaSkins", 1);
            Set(limites, "Score_365Indies", 5);
            Set(limites, "nivelMaximo", 2);
            Set(limites, "numeroFases", 1);
            Set(limites, "kawaiiSheReapedSouls", 3);
            Set(limites, "kawaiiDeathuuuuCeifed", 10);
            conquistas._Achiviments = limites;

            SteamRank rank = Obj("SteamRank").AddComponent<SteamRank>();
            rank._DontDestroyOnLoad = true;
        }
    }
}
