// Stand-in for Steamworks.NET's SteamUserStats (Steam's servers are not rebuilt): achievements and
// leaderboards are kept in memory on this machine for the running process. Every non-empty board name
// is found (a board is made on first use); the machine has one user, SteamUser.GetSteamID().
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private class Placar
        {
            public string Nome;
            public readonly Dictionary<ulong, int> Scores = new Dictionary<ulong, int>();
        }

        internal static readonly CSteamID LocalUser = new CSteamID(76561197960265729UL);

        private static readonly List<string> unlocked = new List<string>();
        private static readonly List<Placar> placares = new List<Placar>();
        private static readonly Dictionary<ulong, LeaderboardEntry_t[]> downloads = new Dictionary<ulong, LeaderboardEntry_t[]>();
        private static ulong lastDownload;

        /// <summary>Host: the achievements unlocked now, in unlock order.</summary>
        public static IReadOnlyList<string> UnlockedAchievements
        {
            get { return unlocked; }
        }

        /// <summary>Engine.Reset (test isolation): no achievements, no boards, no pending calls.</summary>
        internal static void Reset()
        {
            unlocked.Clear();
            placares.Clear();
            downloads.Clear();
            SteamAPI.Reset();
        }

        /// <summary>
        /// Any name gives true here, while Steam gives false for a name not defined for the app.
        /// </summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = unlocked.Contains(pchName);
            return true;
        }

        /// <summary>
        /// Any name is stored once and true is returned; Steam rejects undefined names with false.
        /// </summary>
        public static bool SetAchievement(string pchName)
        {
            if (!unlocked.Contains(pchName))
            {
                unlocked.Add(pchName);
            }
            return true;
        }

        public static bool ClearAchievement(string pchName)
        {
            unlocked.Remove(pchName);
            return true;
        }

        /// <summary>Nothing to send: the stats already live here.</summary>
        public static bool StoreStats()
        {
            return true;
        }

        /// <summary>
        /// Steam's FindLeaderboard reports an absent board as not found; here the handle is the
        /// list index plus one, so the first board is 1 and 0 stays invalid.
        /// </summary>
        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            LeaderboardFindResult_t resultado = new LeaderboardFindResult_t();
            if (!string.IsNullOrEmpty(pchLeaderboardName))
            {
                int indice = placares.FindIndex(p => p.Nome == pchLeaderboardName);
                if (indice < 0)
                {
                    placares.Add(new Placar { Nome = pchLeaderboardName });
                    indice = placares.Count - 1;
                }
                resultado.m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)indice + 1);
                resultado.m_bLeaderboardFound = 1;
            }
            return SteamAPI.Complete(resultado);
        }

        public static string GetLeaderboardName(SteamLeaderboard_t hSteamLeaderboard)
        {
            Placar placar = Buscar(hSteamLeaderboard);
            return placar == null ? string.Empty : placar.Nome;
        }

        /// <summary>KeepBest: the stored score changes only when the new one is higher.</summary>
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            // The upload method and the score details are ignored, so every upload keeps the best
            // score, while Steam stores details and honours ForceUpdate.
            LeaderboardScoreUploaded_t resultado = new LeaderboardScoreUploaded_t();
            resultado.m_hSteamLeaderboard = hSteamLeaderboard;
            resultado.m_nScore = nScore;
            Placar placar = Buscar(hSteamLeaderboard);
            if (placar != null)
            {
                ulong usuario = LocalUser.m_SteamID;
                bool tinha = placar.Scores.TryGetValue(usuario, out int anterior);
                resultado.m_nGlobalRankPrevious = tinha ? Rank(placar, usuario) : 0;
                if (!tinha || nScore > anterior)
                {
                    placar.Scores[usuario] = nScore;
                    resultado.m_bScoreChanged = 1;
                }
                resultado.m_nGlobalRankNew = Rank(placar, usuario);
                resultado.m_bSuccess = 1;
            }
            return SteamAPI.Complete(resultado);
        }

        public static SteamAPICall_t DownloadLeaderboardEntriesForUsers(SteamLeaderboard_t hSteamLeaderboard, CSteamID[] prgUsers, int cUsers)
        {
            List<LeaderboardEntry_t> entradas = new List<LeaderboardEntry_t>();
            Placar placar = Buscar(hSteamLeaderboard);
            for (int i = 0; placar != null && i < cUsers; i++)
            {
                ulong usuario = prgUsers[i].m_SteamID;
                if (placar.Scores.TryGetValue(usuario, out int score))
                {
                    entradas.Add(new LeaderboardEntry_t
                    {
                        m_steamIDUser = prgUsers[i],
                        m_nGlobalRank = Rank(placar, usuario),
                        m_nScore = score
                    });
                }
            }
            lastDownload++;
            downloads[lastDownload] = entradas.ToArray();

            LeaderboardScoresDownloaded_t resultado = new LeaderboardScoresDownloaded_t();
            resultado.m_hSteamLeaderboard = hSteamLeaderboard;
            resultado.m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t(lastDownload);
            resultado.m_cEntryCount = entradas.Count;
            return SteamAPI.Complete(resultado);
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            pLeaderboardEntry = default(LeaderboardEntry_t);
            if (!downloads.TryGetValue(hSteamLeaderboardEntries.m_SteamLeaderboardEntries, out LeaderboardEntry_t[] entradas)
                || index < 0 || index >= entradas.Length)
            {
                return false;
            }
            pLeaderboardEntry = entradas[index];
            return true;
        }

        private static Placar Buscar(SteamLeaderboard_t hSteamLeaderboard)
        {
            ulong indice = hSteamLeaderboard.m_SteamLeaderboard;
            if (indice == 0 || indice > (ulong)placares.Count)
            {
                return null;
            }
            return placares[(int)indice - 1];
        }

        /// <summary>1 + the number of users with a higher score.</summary>
        private static int Rank(Placar placar, ulong usuario)
        {
            // Only LocalUser is ever stored, so this always gives 1, where Steam ranks against all
            // players.
            int score = placar.Scores[usuario];
            int rank = 1;
            foreach (int outro in placar.Scores.Values)
            {
                if (outro > score)
                {
                    rank++;
                }
            }
            return rank;
        }
    }
}
