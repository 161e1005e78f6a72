/*
 * Uploads stage scores to Steam leaderboards and copies the player's stored leaderboard score back
 * into the local save. A singleton instance subscribes to two static events. The game-over event
 * finds the stage's leaderboard and uploads the score. The stage-score event finds the same
 * leaderboard, downloads only the local user's entry and writes it into the save. Each Steam step
 * is asynchronous and chained through CallResult handlers, which run when SteamAPI.RunCallbacks
 * dispatches them.
 */
using Quametra.kawaiideathudesu.fase;
using Quametra.kawaiideathudesu.inimigo;
using Fase = Quametra.kawaiideathudesu.inimigo.Fase;
using Steamworks;
using UnityEngine;

namespace Quametra.Steam
{
	public class SteamRank : MonoBehaviour {

		/// <summary>
		/// Set by the first instance to wake; later instances destroy their own GameObject.
		/// </summary>
		public static SteamRank Instance;
		/// <summary>
		/// Inspector flag; when true the surviving instance persists across scene loads.
		/// </summary>
		public bool _DontDestroyOnLoad;

		/// <summary>
		/// Created in Start with empty handlers; each Set call supplies the handler that actually
		/// runs for that request.
		/// </summary>
		private CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult;
		private CallResult<LeaderboardScoresDownloaded_t> OnLeaderboardScoresDownloadedCallResult;
		private CallResult<LeaderboardScoreUploaded_t> OnLeaderboardScoreUploadedCallResult;

		void Awake() {
			// If there is an instance, and it's not me, delete myself.
			if (Instance != null && Instance != this)
			{
				// The duplicate returns here, so it never reaches the DontDestroyOnLoad step
				// below.
				Destroy(this.gameObject);
				return;
			}
			else
			{
				Instance = this;
			}

			if(_DontDestroyOnLoad){
				DontDestroyOnLoad(this.gameObject);
			}
		}

		void Start() {

			// Without Steam the object is deactivated before subscribing, so neither event handler
			// nor the debug key in Update ever runs.
			if (!SteamManager.Initialized)
			{
				gameObject.SetActive(false);
				return;
			}

			// Removing before adding keeps this handler from sitting on the static event twice.
			GameOver.eventoGameScore -= _EventoGameOverScoreRanks;
			GameOver.eventoGameScore += _EventoGameOverScoreRanks;

			FaseShop.definirScoreFase -= _EventoDefinirScore;
			FaseShop.definirScoreFase += _EventoDefinirScore;

			OnLeaderboardFindResultCallResult = CallResult<LeaderboardFindResult_t>.Create(delegate(LeaderboardFindResult_t pCallback, bool bIOFailure) {
			});

			OnLeaderboardScoresDownloadedCallResult = CallResult<LeaderboardScoresDownloaded_t>.Create(delegate(LeaderboardScoresDownloaded_t pCallback2, bool bIOFailure2) {
			});
			OnLeaderboardScoreUploadedCallResult = CallResult<LeaderboardScoreUploaded_t>.Create(delegate(LeaderboardScoreUploaded_t pCallback, bool bIOFailure) {
			});
		}

		/// <summary>
		/// Unsubscribing stops the static events from calling handlers on a destroyed instance.
		/// </summary>
		void OnDestroy() {
			GameOver.eventoGameScore -= _EventoGameOverScoreRanks;
			FaseShop.definirScoreFase -= _EventoDefinirScore;
		}

		void Update(){
			// Debug builds only: pressing U uploads a fixed score of 1000 for FASE1, exercising
			// the full find-then-upload path.
			if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.U))
			{

				_EventoGameOverScoreRanks(1000, Fase.FASE1);

			}
		}

		/// <summary>
		/// Converts the stage to a leaderboard name, asks Steam to find that leaderboard, and, once
		/// it is found, uploads the score into it.
		/// </summary>
		void _EventoGameOverScoreRanks(int score, Fase fase){
			string result = RecuperarLeadBoardFase(fase);
			// An empty name means the stage has no mapping in RecuperarLeadBoardFase, so nothing
			// is sent to Steam.
			if (result == string.Empty){
				UnityEngine.Debug.LogWarning("Não existe Leader Board registrado para esta Fase!! " + fase);
				return;
			}

			SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard(result);
			OnLeaderboardFindResultCallResult.Set(hSteamAPICall, delegate(LeaderboardFindResult_t pCallback, bool bIOFailure) {
				if (bIOFailure) {
					UnityEngine.Debug.Log("Falha ao pesquisar o Leadboard!");
					UnityEngine.Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
				} else {
					UnityEngine.Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
					UnityEngine.Debug.Log("Name LeadBoard: " + SteamUserStats.GetLeaderboardName(pCallback.m_hSteamLeaderboard));

					// m_bLeaderboardFound is a byte flag; zero means Steam answered but no
					// leaderboard has that name, and the upload is skipped.
					if (pCallback.m_bLeaderboardFound != 0) {
						SteamLeaderboard_t hSteamLeaderboard = pCallback.m_hSteamLeaderboard;
						int nScore = score;
						// No detail integers are attached: a null array with a count of 0.
						int[] pScoreDetails = null;
						int cScoreDetailsCount = 0;
						// KeepBest leaves the stored score in place unless the new one ranks
						// better under the leaderboard's sort. For example, uploading 800 over a
						// stored 1000 on a descending board changes nothing.
						SteamAPICall_t hSteamAPICall2 = SteamUserStats.UploadLeaderboardScore(hSteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, nScore, pScoreDetails, cScoreDetailsCount);
						MonoBehaviour.print("SteamUserStats.UploadLeaderboardScore(" + hSteamLeaderboard + ", " + ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest + ", " + nScore + ", " + ", " + cScoreDetailsCount + ") : " + hSteamAPICall2);
						OnLeaderboardScoreUploadedCallResult.Set(hSteamAPICall2, delegate(LeaderboardScoreUploaded_t pCallback2, bool bIOFailure2) {
							if (bIOFailure2) {
								UnityEngine.Debug.Log("Falha ao Baixar o leadBoard");
								// pCallback here is the enclosing find result, captured by the
								// closure, so the log shows the leaderboard handle that was found.
								print("[" + LeaderboardScoreUploaded_t.k_iCallback + " - LeaderboardScoreUploaded] - " + pCallback2.m_bSuccess + " -- " + pCallback.m_hSteamLeaderboard + " -- " + pCallback2.m_nScore + " -- " + pCallback2.m_bScoreChanged + " -- " + pCallback2.m_nGlobalRankNew + " -- " + pCallback2.m_nGlobalRankPrevious);
							} else {
								print("[" + LeaderboardScoreUploaded_t.k_iCallback + " - LeaderboardScoreUploaded] - " + pCallback2.m_bSuccess + " -- " + pCallback.m_hSteamLeaderboard + " -- " + pCallback2.m_nScore + " -- " + pCallback2.m_bScoreChanged + " -- " + pCallback2.m_nGlobalRankNew + " -- " + pCallback2.m_nGlobalRankPrevious);
								UnityEngine.Debug.Log("Sucesso ao registrar Classificação na Steam");
							}

							SteamUserStats.StoreStats();
							SteamAPI.RunCallbacks();
						});

						// Stats are stored and callbacks pumped right after the upload is queued,
						// and again inside the upload handler once its result arrives.
						SteamUserStats.StoreStats();
						SteamAPI.RunCallbacks();
					}
				}
			});
		}

		/// <summary>
		/// Downloads the local user's stored score for the stage's leaderboard and writes it into
		/// the save as that level's scoreInfinity.
		/// </summary>
		void _EventoDefinirScore(Fase fase){
			string result = RecuperarLeadBoardFase(fase);

			SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard(result);
			// The stage select asks for every stage in the same frame, and Set drops the call a
			// CallResult waited for, so each request gets its own CallResult.
			CallResult<LeaderboardFindResult_t>.Create().Set(hSteamAPICall, delegate(LeaderboardFindResult_t pCallback, bool bIOFailure) {
				if (bIOFailure) {
					UnityEngine.Debug.Log("Falha ao pesquisar o Leadboard!");
					UnityEngine.Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
				} else {
					UnityEngine.Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);
					UnityEngine.Debug.Log("Name LeadBoard: " + SteamUserStats.GetLeaderboardName(pCallback.m_hSteamLeaderboard));

					if (pCallback.m_bLeaderboardFound != 0) {
						SteamLeaderboard_t hSteamLeaderboard = pCallback.m_hSteamLeaderboard;

						// Only the local Steam user is requested, so the download returns at most
						// one entry.
						CSteamID[] playersIDs = new CSteamID[1]
						{
							SteamUser.GetSteamID()
						};

						SteamAPICall_t hSteamAPICall2 = SteamUserStats.DownloadLeaderboardEntriesForUsers(hSteamLeaderboard, playersIDs, playersIDs.Length);
						CallResult<LeaderboardScoresDownloaded_t>.Create().Set(hSteamAPICall2, delegate(LeaderboardScoresDownloaded_t pCallback2, bool bIOFailure2) {
							if (bIOFailure2) {
								UnityEngine.Debug.Log("Falha ao Baixar o leadBoard");
								print("[" + LeaderboardScoresDownloaded_t.k_iCallback + " - LeaderboardScoresDownloaded] - " + pCallback2.m_hSteamLeaderboard + " -- " + pCallback2.m_hSteamLeaderboardEntries + " -- " + pCallback2.m_cEntryCount);
							} else {
								print("[" + LeaderboardScoresDownloaded_t.k_iCallback + " - LeaderboardScoresDownloaded] - " + pCallback2.m_hSteamLeaderboard + " -- " + pCallback2.m_hSteamLeaderboardEntries + " -- " + pCallback2.m_cEntryCount);
								UnityEngine.Debug.Log("Sucesso ao recuperar Classificação na Steam");

								SteamLeaderboardEntries_t pSteamLeaderboardEntries = pCallback2.m_hSteamLeaderboardEntries;
								LeaderboardEntry_t pLeaderboardEntry;
								// Entry index 0 is the only one requested, since the download
								// asked for just the local user.
								bool entryFound = SteamUserStats.GetDownloadedLeaderboardEntry(pSteamLeaderboardEntries, 0, out pLeaderboardEntry, null, 0);
								MonoBehaviour.print("SteamUserStats.GetDownloadedLeaderboardEntry(" + pSteamLeaderboardEntries + ", " + 0 + ", out LeaderboardEntry, " + null + ", " + 0 + ") : " + entryFound + " -- " + pLeaderboardEntry);

								// The downloaded score overwrites the local scoreInfinity for this
								// level, indexing levels by the enum's int value, so the Fase
								// order must match the save file's level order; with no entry for
								// the user, nothing is written.
								if (entryFound)
									KawaiiAutoSave.Instance.kawaiiSaveFile.levels[(int) fase].scoreInfinity = pLeaderboardEntry.m_nScore;
								UnityEngine.Debug.Log("Valor Score do GameService: " + pLeaderboardEntry.m_nScore);
							}
						});
					}
				}
			});
		}

		/// <summary>
		/// Maps FASE1 through FASE9 to fixed leaderboard names. Any other value leaves result as
		/// string.Empty, which the game-over handler treats as "no leaderboard".
		/// </summary>
		string RecuperarLeadBoardFase (Fase fase){
			string result = string.Empty;
			switch(fase){
			case Fase.FASE1: result = "sapporo"; break;
			case Fase.FASE2: result = "akihabara"; break;
			case Fase.FASE3: result = "tokyo"; break;
			case Fase.FASE4: result = "shanghai"; break;
			case Fase.FASE5: result = "hongkong"; break;
			case Fase.FASE6: result = "beijing"; break;
			case Fase.FASE7: result = "losangeles"; break;
			case Fase.FASE8: result = "washington"; break;
			case Fase.FASE9: result = "newyork"; break;
			}
				
			return result;
		}
	}
}
