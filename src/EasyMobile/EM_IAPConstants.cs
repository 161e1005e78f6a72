/*
 * Holds product identifier strings for four in-app products as compile-time constants: three soul
 * packs and one ad removal.
 */
using UnityEngine;
namespace EasyMobile
{
    public static class EM_IAPConstants
    {
        // Product identifiers
        public const string Product_Soul_Pack_Medium = "Soul Pack Medium";
        public const string Product_Remove_Ads_KDD = "Remove Ads KDD";
        public const string Product_Soul_Pack_Large = "Soul Pack Large";
        public const string Product_Soul_Pack_Small = "Soul Pack Small";
    }
}
