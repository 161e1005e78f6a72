// Stand-in for Easy Mobile's EasyMobile.GameServices, SavedGame and ISavedGameClient (Game Center and Google Play
// Games are not rebuilt): nobody is ever signed in, so scores and achievements are refused, no score is loaded and
// no saved game is opened, read or written.
using System;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
    public static class GameServices
    {
        static readonly ISavedGameClient savedGames = new SavedGamesSemLogin();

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
        public string Name { get; }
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
    /// Nobody is signed in: opening, reading and writing answer at once with no saved game and an error.
    /// </summary>
    class SavedGamesSemLogin : ISavedGameClient
    {
        const string NaoLogado = "The user is not signed in.";

        public void OpenWithAutomaticConflictResolution(string name, Action<SavedGame, string> callback)
        {
            callback(null, NaoLogado);
        }

        public void ReadSavedGameData(SavedGame savedGame, Action<SavedGame, byte[], string> callback)
        {
            callback(null, null, NaoLogado);
        }

        public void WriteSavedGameData(SavedGame savedGame, byte[] data, Action<SavedGame, string> callback)
        {
            callback(null, NaoLogado);
        }

        public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
            Action<SavedGame, string> callback)
        {
            // There is no platform UI to pick from.
            callback(null, "The saved game selection UI is not available.");
        }
    }
}
