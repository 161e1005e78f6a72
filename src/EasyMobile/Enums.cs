/*
 * Defines shared enums, interfaces and one struct for the EasyMobile layer. They describe ad
 * networks and placement, purchase stores, consent and region status, camera and gallery access,
 * and turn-based matches. Everything here is a declaration; behaviour comes from the classes that
 * implement these interfaces. Some enums depend on their numbers matching those of a sibling enum.
 * Any enum whose first member is None, Unknown or Unspecified gets that member as its default zero
 * value.
 */
namespace EasyMobile
{
	public enum AdOrientation
	{
		AdOrientationPortrait,
		AdOrientationLandscape,
		AdOrientationAll,
	}

	public enum CameraType
	{
		Front,
		Rear
	}

	public enum ImageFormat
	{
		JPG,
		PNG
	}

	public enum ASDisplayMethod
	{
		ShareSheet,
		Mail,
		SMS,
		Save,
		Print
	}

	public enum ClipPlayerScaleMode
	{
		None,
		AutoHeight,
		AutoWidth
	}

	public enum AutoAdLoadingMode
	{
		None,
		LoadDefaultAds,
		LoadAllDefinedPlacements
	}

	public enum AdNetwork
	{
		None,
		AdColony,
		AdMob,
		AppLovin,
		AudienceNetwork,
		Chartboost,
		Heyzap,
		IronSource,
		MoPub,
		TapJoy,
		UnityAds
	}

	/// <summary>
	/// Explicit values keep each banner-capable network at the number it has in AdNetwork, so a
	/// cast either way keeps the network; AdMob is 2 in both. Casting AdNetwork.Chartboost, which
	/// is 5, gives a BannerAdNetwork value with no named member.
	/// </summary>
	public enum BannerAdNetwork
	{
		None,
		AdMob = 2,
		AppLovin = 3,
		AudienceNetwork = 4,
		Heyzap = 6,
		IronSource = 7,
		MoPub = 8,
		UnityAds = 10
	}

	public enum BannerAdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	}

	public enum AdType
	{
		Banner,
		Interstitial,
		Rewarded
	}

	public enum AdChildDirectedTreatment
	{
		Unspecified,
		Yes,
		No,
	}
	public enum IAPProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum IAPStore
	{
		GooglePlay,
        AmazonAppStore,
        CloudMoolah,
		SamsungApps,
        XiaomiMiPay,
        MacAppStore,
        AppleAppStore,
        WinRT,
        TizenStore,
        FacebookStore,
    }

	/// <summary>
	/// The first five members share the numbers 0 to 4 with IAPStore, so they keep their meaning
	/// when cast across. NotSpecified is 5, which cast to IAPStore reads as MacAppStore.
	/// </summary>
	public enum IAPAndroidStore
	{
		GooglePlay,
        AmazonAppStore,
        CloudMoolah,
        SamsungApps,
        XiaomiMiPay,
        NotSpecified,
    }

    public enum GPGSSavedGameDataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
  
	#region TURN BASED MULTIPLAYER
    public interface ITurnBasedMultiplayerClient
    {
        void CreateQuickMatch(MatchRequest request, System.Action< bool /*success*/, TurnBasedMatch /*match*/> callback);
        void CreateWithMatchmakerUI(MatchRequest request, System.Action cancelCallback, System.Action<string> errorCallback);
        void GetAllMatches(System.Action<TurnBasedMatch[]> callback);
        void ShowMatchesUI();
        void AcceptInvitation(Invitation invitation, System.Action<bool /*success*/, TurnBasedMatch /*match*/> callback);
        void RegisterMatchDelegate(MatchDelegate del);
        /// <summary>
        /// The two overloads name the next player either by participant id string or by Participant
        /// object. Each callback reports only whether the call succeeded.
        /// </summary>
        void TakeTurn(TurnBasedMatch match, byte[] data, string nextParticipantId, System.Action<bool /*success*/> callback);
        void TakeTurn(TurnBasedMatch match, byte[] data, Participant nextParticipant, System.Action<bool /*success*/> callback);
        int GetMaxMatchDataSize();
        void Finish(TurnBasedMatch match, byte[] data, MatchOutcome outcome, System.Action<bool /*success*/> callback);
        void AcknowledgeFinished(TurnBasedMatch match, System.Action<bool /*success*/> callback);
        void LeaveMatch(TurnBasedMatch match, System.Action<bool /*success*/> callback);
        void LeaveMatchInTurn(TurnBasedMatch match, string nextParticipantId, System.Action<bool /*success*/> callback);
        void LeaveMatchInTurn(TurnBasedMatch match, Participant nextParticipant, System.Action<bool /*success*/> callback);
        void Rematch(TurnBasedMatch match, System.Action<bool /*success*/, TurnBasedMatch /*match*/> callback);
        void DeclineInvitation(Invitation invitation);
    }
    #endregion

    #region ANDROID PERMISSIONS
    public interface IAndroidPermissionRequired
    {
        System.Collections.Generic.List<AndroidPermission> GetAndroidPermissions();
    }
    #endregion

    #region iOS INFO ITEMS
    public interface IIOSInfoItemRequired
    {
        System.Collections.Generic.List<iOSInfoPlistItem> GetIOSInfoPlistKeys();
    }
    #endregion

    #region IN-GAME ADVERTISING
    public enum ConsentStatus
    {
        Unknown,
        Granted,
        Revoked
    }

    public enum EEARegionStatus
    {
        Unknown,
        InEEA,
        NotInEEA
    }

    public enum EEARegionValidationMethods
    {
        GoogleService,
        Telephony,
        Timezone,
        Locale
    }

    /// <summary>
    /// GB and UK, and GR and EL, are separate members, so each code parses to its own value and a
    /// comparison against one of a pair never matches the other.
    /// </summary>
    public enum EEACountries
    {
        None,
        // EU
        AT, BE, BG, HR, CY, CZ, DK, EE, FI, FR, DE, GR, HU, IE, IT, LV, LT,
        LU, MT, NL, PL, PT, RO, SK, SI, ES, SE, GB, 
        // non-EU part of EEA
        GF, PF, TF, EL, UK, IS, LI, NO, CH,
        // Accession/Candidate countries
        AL, BA, MK, XK, ME, RS, TR
    }

    public interface IConsentRequirable
    {
        event System.Action<ConsentStatus> DataPrivacyConsentUpdated;
        ConsentStatus DataPrivacyConsent { get; }
        void GrantDataPrivacyConsent();
        void RevokeDataPrivacyConsent();
    }
    #endregion

    public interface IDeviceCamera
    {
        bool IsCameraAvailable(CameraType cameraType);
        /// <summary>
        /// Camera and gallery callbacks pass the error string first and the media result second.
        /// </summary>
        void TakePicture(CameraType cameraType, System.Action< string /*error*/, MediaResult> callback);
        void RecordVideo(CameraType cameraType, System.Action< string /*error*/, MediaResult> callback);
    }

    public interface IDeviceGallery
    {
        void Pick(System.Action< string /*error*/, MediaResult[]> callback);
        void SaveImage(UnityEngine.Texture2D image, string name, ImageFormat format = ImageFormat.JPG, System.Action< string /*error*/> callback = null);
        /// <summary>
        /// Callers that omit maxSize pass -1; SaveImage likewise falls back to JPG and a null
        /// callback when those arguments are left out.
        /// </summary>
        void LoadImage(MediaResult media, System.Action< string /*error*/, UnityEngine.Texture2D> callback, int maxSize = -1);
    }

    /// <summary>
    /// As a struct, an unset instance has null strings and isHidden false, and every assignment
    /// copies all fields.
    /// </summary>
    public struct GiphyUploadParams
    {
        public string localImagePath;
        public string sourceImageUrl;
        public string tags;
        public string sourcePostUrl;
        public bool isHidden;
    }
}
