// Stand-in for Easy Mobile's EasyMobile.Advertising, InterstitialAdNetwork, RewardedAdNetwork and AdPlacement (the ad
// networks are not rebuilt): no ad is ever ready or shown, so the ad events never fire; only the consent is kept.
using System;
using System.Dynamic;

namespace EasyMobile
{
    public static class Advertising
    {
        public static event Action<InterstitialAdNetwork, AdPlacement> InterstitialAdCompleted;
        public static event Action<RewardedAdNetwork, AdPlacement> RewardedAdCompleted;
        public static event Action<RewardedAdNetwork, AdPlacement> RewardedAdSkipped;
        public static event Action AdsRemoved;

        // ConsentStatus values: Unknown 0, Granted 1 (the enum is declared by the game, in src/EasyMobile/Enums.cs).
        static int consentimento;

        /// <summary>
        /// The game declares EasyMobile.ConsentStatus itself and this project cannot see it, so the value is
        /// dynamic and becomes that enum when the caller assigns it.
        /// </summary>
        public static dynamic DataPrivacyConsent
        {
            get { return new ValorEnumDinamico(consentimento); }
        }

        public static void GrantDataPrivacyConsent()
        {
            consentimento = 1;
        }

        /// <summary>
        /// position is the game's EasyMobile.BannerAdPosition.
        /// </summary>
        public static void ShowBannerAd(Enum position)
        {
        }

        public static void HideBannerAd()
        {
        }

        public static void DestroyBannerAd()
        {
        }

        public static bool IsInterstitialAdReady()
        {
            return false;
        }

        public static void ShowInterstitialAd()
        {
        }

        public static bool IsRewardedAdReady()
        {
            return false;
        }

        public static void ShowRewardedAd()
        {
        }

        /// <summary>
        /// Converts to whatever enum type it is assigned to, with the value it holds.
        /// </summary>
        sealed class ValorEnumDinamico : DynamicObject
        {
            readonly int valor;

            public ValorEnumDinamico(int valor)
            {
                this.valor = valor;
            }

            public override bool TryConvert(ConvertBinder binder, out object result)
            {
                if (binder.Type.IsEnum)
                {
                    result = Enum.ToObject(binder.Type, valor);
                    return true;
                }
                return base.TryConvert(binder, out result);
            }
        }
    }

    /// <summary>
    /// Values equal the game's AdNetwork ordinals.
    /// </summary>
    public enum InterstitialAdNetwork
    {
        None = 0,
        UnityAds = 10
    }

    /// <summary>
    /// Values equal the game's AdNetwork ordinals.
    /// </summary>
    public enum RewardedAdNetwork
    {
        None = 0,
        UnityAds = 10
    }

    public class AdPlacement
    {
        internal AdPlacement(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
