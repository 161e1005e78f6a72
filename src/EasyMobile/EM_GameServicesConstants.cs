/*
 * Gives each of the nine leaderboards and forty-eight achievements a human-readable name as a
 * compile-time string constant. The constant names run parallel to the identifier constants in
 * EM_GPGSIds. The two tables share no code and line up only through similar names. Values are
 * display text with their spaces, punctuation and mixed case kept exactly.
 */
namespace EasyMobile
{
/// <summary>
/// Holds no state and no methods, and leaderboards are mixed among achievements in no grouped
/// order.
/// </summary>
public static class EM_GameServicesConstants
{
    public const string Leaderboard_Shanghai = "Shanghai";
    public const string Achievement_SlowDown_Weebs = "SlowDown Weebs!";
    /// <summary>
    /// The first two skull levels use lowercase skull in both name and value, while the third uses
    /// Skull, so a case-sensitive comparison sees different words across the three.
    /// </summary>
    public const string Achievement_Collector_of_skull_Lv1 = "Collector of skull Lv1";
    public const string Achievement_Collector_of_skull_Lv2 = "Collector of skull Lv2";
    public const string Achievement_365_Indies = "365 Indies";
    public const string Achievement_The_true_flames_arrive = "The true flames arrive";
    public const string Achievement_I_Comeback_from_dead = "I Comeback from dead!";
    public const string Achievement_The_evil_brooch_in_my_hair = "The evil brooch in my hair";
    public const string Achievement_Im_the_Death_the_throne_is_mine = "I\'m the Death! the throne is mine";
    public const string Achievement_Lets_to_heat_the_things_here = "Let\'s to heat the things here!";
    public const string Achievement_Soul_Collector_Lv1 = "Soul Collector Lv1";
    /// <summary>
    /// Here the third soul level is Soul_Collector_Lv3, while the identifier table calls it
    /// souls_collector_lv3, so name-based pairing must allow for that.
    /// </summary>
    public const string Achievement_Soul_Collector_Lv3 = "Soul Collector Lv3";
    public const string Leaderboard_Beijing = "Beijing";
    public const string Leaderboard_Hong_Kong = "Hong Kong";
    public const string Achievement_Death_is_winged = "Death is winged";
    public const string Achievement_I_Found_a_new_Body = "I Found a new Body";
    public const string Achievement_The_princess_of_Blood = "The princess of Blood";
    public const string Achievement_Block_them_all = "Block them all!";
    public const string Achievement_Collector_of_Skull_Lv3 = "Collector of Skull Lv3";
    public const string Achievement_Ashes_Collector_Lv1 = "Ashes Collector Lv1";
    public const string Achievement_Listening_to_kawaii_music = "Listening to kawaii music";
    public const string Achievement_Ashes_Collector_Lv3 = "Ashes Collector Lv3";
    public const string Leaderboard_Akihabara = "Akihabara";
    public const string Achievement_Im_only_a_fan = "I\'m only a fan";
    public const string Leaderboard_Tokyo = "Tokyo";
    public const string Achievement_Heart_Collector_Lv1 = "Heart Collector Lv1";
    public const string Achievement_Blood_Collector_Lv3 = "Blood Collector Lv3";
    public const string Achievement_Take_care_with_your_legs_weebs = "Take care with your legs weebs!";
    public const string Achievement_Brain_Collector_Lv1 = "Brain Collector Lv1";
    public const string Achievement_Brain_Collector_Lv2 = "Brain Collector Lv2";
    public const string Achievement_Brain_Collector_Lv3 = "Brain Collector Lv3";
    public const string Achievement_Im_the_Queen_Now_Deathchan = "I\'m the Queen Now, Death-chan!";
    public const string Leaderboard_Los_Angeles = "Los Angeles";
    public const string Achievement_Blood_Collector_Lv2 = "Blood Collector Lv2";
    public const string Achievement_My_Body = "My Body";
    public const string Achievement_My_Puppies_are_cute_and_theyre_hungry = "My Puppies are cute, and they\'re hungry";
    public const string Achievement_Tour_Complete = "Tour Complete";
    public const string Achievement_Heart_Collector_Lv2 = "Heart Collector Lv2";
    public const string Achievement_Heart_Collector_Lv3 = "Heart Collector Lv3";
    public const string Achievement_Blood_Collector_Lv1 = "Blood Collector Lv1";
    public const string Leaderboard_Hokkaido = "Hokkaido";
    public const string Achievement_Lets_get_brains_Bro = "Let\'s get brains Bro!";
    public const string Achievement_Some_weebs_Ashes_Here = "Some weebs Ashes Here";
    public const string Achievement_Kawaii_She_reaped_20_souls = "Kawaii! She reaped 20 souls";
    public const string Achievement_Great_Kiss_to_You = "Great Kiss to You!";
    public const string Achievement_Stylist = "Stylist";
    public const string Achievement_Nobody_Pass = "Nobody Pass!";
    public const string Achievement_Tea_Time = "Tea Time";
    public const string Achievement_Kawaii_Deathuuuu = "Kawaii Deathuuuu";
    public const string Leaderboard_San_Francisco = "San Francisco";
    public const string Achievement_Cute_Loli_Hum = "Cute Loli, Hum?";
    public const string Achievement_Soul_Collector_Lv2 = "Soul Collector Lv2";
    public const string Leaderboard_New_York = "New York";
    public const string Achievement_Irresistible_Lips = "Irresistible Lips";
    public const string Achievement_Ashes_Collector_Lv2 = "Ashes Collector Lv2";
    public const string Achievement_Everyone_Love_Me = "Everyone Love Me!";
    /// <summary>
    /// Its counterpart in the identifier table is spelled im_elysas_security.
    /// </summary>
    public const string Achievement_Im_Elysa_Security = "I\'m Elysa Security";
}
}
