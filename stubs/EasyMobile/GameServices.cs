// Stand-in for Easy Mobile's EasyMobile.GameServices, SavedGame and ISavedGameClient (Game Center and Google Play
// Games are not rebuilt): nobody is ever signed in, so scores and achievements are refused and no score is loaded;
// saved games are kept in memory for the life of the process.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
    public static class GameServices
    {
        static readonly ISavedGameClient savedGames = new SavedGamesEmMemoria();

        public static ISavedGameClient SavedGames
        {
            get { return savedGames; }
        }

        /// <summary>
        /// True when the user is signed in to the platform's game service; there is none here.
        /// </summary>
        public static bool IsInitialized()
        {
            return false;
        }

        public static void ReportScore(long score, string leaderboardName, Action<bool> callback = null)
        {
            if (callback != null)
                callback(false);
        }

        /// <summary>
        /// Gives the board name and the user's score on it, or null when there is none.
        /// </summary>
        public static void LoadLocalUserScore(string leaderboardName, Action<string, IScore> callback)
        {
            if (callback != null)
                callback(leaderboardName, null);
        }

        public static void UnlockAchievement(string achievementName, Action<bool> callback = null)
        {
            if (callback != null)
                callback(false);
        }

        /// <summary>
        /// progress goes from 0 to 100.
        /// </summary>
        public static void ReportAchievementProgress(string achievementName, double progress, Action<bool> callback = null)
        {
            if (callback != null)
                callback(false);
        }

        public static void SignOut()
        {
        }
    }

    public class SavedGame
    {
        internal byte[] dados = new byte[0];

        internal SavedGame(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Callbacks take the saved game (and data) first and an error string last; a null or empty error means success.
    /// </summary>
    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string name, Action<SavedGame, string> callback);
        void ReadSavedGameData(SavedGame savedGame, Action<SavedGame, byte[], string> callback);
        void WriteSavedGameData(SavedGame savedGame, byte[] data, Action<SavedGame, string> callback);
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SavedGame, string> callback);
    }

    /// <summary>
    /// The "cloud" is a dictionary by saved-game name; opening a name that does not exist creates it empty.
    /// Callbacks run at once.
    /// </summary>
    class SavedGamesEmMemoria : ISavedGameClient
    {
        readonly Dictionary<string, SavedGame> jogos = new Dictionary<string, SavedGame>();

        public void OpenWithAutomaticConflictResolution(string name, Action<SavedGame, string> callback)
        {
            if (string.IsNullOrEmpty(name))
            {
                callback(null, "Invalid saved game name.");
                return;
            }

            SavedGame jogo;
            if (!jogos.TryGetValue(name, out jogo))
            {
                jogo = new SavedGame(name);
                jogos.Add(name, jogo);
            }
            callback(jogo, null);
        }

        public void ReadSavedGameData(SavedGame savedGame, Action<SavedGame, byte[], string> callback)
        {
            if (savedGame == null)
            {
                callback(null, null, "No saved game was given.");
                return;
            }
            callback(savedGame, (byte[])savedGame.dados.Clone(), null);
        }

        public void WriteSavedGameData(SavedGame savedGame, byte[] data, Action<SavedGame, string> callback)
        {
            if (savedGame == null)
            {
                callback(null, "No saved game was given.");
                return;
            }
            savedGame.dados = data == null ? new byte[0] : (byte[])data.Clone();
            jogos[savedGame.Name] = savedGame;
            callback(savedGame, null);
        }

        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SavedGame, string> callback)
        {
            // There is no platform UI to pick from.
            callback(null, "The saved game selection UI is not available.");
        }
    }
}
