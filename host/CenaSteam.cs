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
            // The code's thresholds, but where the game's data can't reach them: the idols' top level
            // (src/Data/Idols), and "Stylist" on the last of the 4 skins the shop sells (it unlocks on
            // the purchase after EstilistaSkins).
            Achiviments limites = new Achiviments();
            Set(limites, "nivelMaximo", 4);
            Set(limites, "EstilistaSkins", 3);
            conquistas._Achiviments = limites;

            SteamRank rank = Obj("SteamRank").AddComponent<SteamRank>();
            rank._DontDestroyOnLoad = true;
        }
    }
}
