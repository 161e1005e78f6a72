/// <summary>
/// Holds the opaque platform identifier strings for nine leaderboards and forty-eight achievements,
/// each a compile-time constant named after its leaderboard or achievement. Code refers to a
/// constant by its name and uses the string as it stands. Nothing here parses or builds the values,
/// and the static class has no other state or methods.
/// </summary>
public static class EM_GPGSIds
{
    /// <summary>
    /// Leaderboard and achievement constants are interleaved in no grouped order, so find one by
    /// its name rather than by its position in the list.
    /// </summary>
    public const string leaderboard_san_francisco = "CgkI0Yu3ldkQEAIQEA";
    public const string leaderboard_akihabara = "CgkI0Yu3ldkQEAIQCw";
    /// <summary>
    /// Every member is const, so the compiler copies the literal into each place that reads it.
    /// After changing a value, every assembly that uses it must be rebuilt.
    /// </summary>
    public const string achievement_tour_complete = "CgkI0Yu3ldkQEAIQFg";
    public const string achievement_im_the_death_the_throne_is_mine = "CgkI0Yu3ldkQEAIQGA";
    /// <summary>
    /// This member is named im_elysas_security, but the display-name table spells its counterpart
    /// Im_Elysa_Security, so pairing the two tables by name needs care here.
    /// </summary>
    public const string achievement_im_elysas_security = "CgkI0Yu3ldkQEAIQLQ";
    public const string achievement_365_indies = "CgkI0Yu3ldkQEAIQBw";
    public const string achievement_death_is_winged = "CgkI0Yu3ldkQEAIQCA";
    public const string achievement_kawaii_she_reaped_20_souls = "CgkI0Yu3ldkQEAIQAQ";
    public const string leaderboard_los_angeles = "CgkI0Yu3ldkQEAIQEQ";
    /// <summary>
    /// Collector series are split into separate lv1, lv2 and lv3 constants that are not always
    /// adjacent; skull lv3 sits above skull lv1 and lv2 in this list.
    /// </summary>
    public const string achievement_skull_collector_lv3 = "CgkI0Yu3ldkQEAIQBQ";
    /// <summary>
    /// The soul series is named soul_collector for its first two levels but souls_collector for the
    /// third, so a search for soul_collector_ finds only lv1 and lv2.
    /// </summary>
    public const string achievement_soul_collector_lv1 = "CgkI0Yu3ldkQEAIQNw";
    public const string achievement_lets_to_heat_the_things_here = "CgkI0Yu3ldkQEAIQJg";
    public const string leaderboard_hong_kong = "CgkI0Yu3ldkQEAIQDg";
    public const string achievement_everyone_love_me = "CgkI0Yu3ldkQEAIQIQ";
    public const string achievement_my_puppies_are_cute_and_theyre_hungry = "CgkI0Yu3ldkQEAIQOg";
    public const string achievement_lets_get_brains_bro = "CgkI0Yu3ldkQEAIQGQ";
    public const string achievement_blood_collector_lv1 = "CgkI0Yu3ldkQEAIQMQ";
    public const string achievement_im_only_a_fan = "CgkI0Yu3ldkQEAIQAg";
    public const string achievement_blood_collector_lv2 = "CgkI0Yu3ldkQEAIQMg";
    public const string achievement_irresistible_lips = "CgkI0Yu3ldkQEAIQIA";
    public const string achievement_the_evil_brooch_in_my_hair = "CgkI0Yu3ldkQEAIQNg";
    public const string achievement_slowdown_weebs = "CgkI0Yu3ldkQEAIQOw";
    public const string achievement_ashes_collector_lv1 = "CgkI0Yu3ldkQEAIQJw";
    public const string achievement_ashes_collector_lv2 = "CgkI0Yu3ldkQEAIQKA";
    public const string achievement_ashes_collector_lv3 = "CgkI0Yu3ldkQEAIQKQ";
    public const string leaderboard_hokkaido = "CgkI0Yu3ldkQEAIQCg";
    public const string achievement_block_them_all = "CgkI0Yu3ldkQEAIQLg";
    public const string leaderboard_beijing = "CgkI0Yu3ldkQEAIQDw";
    public const string achievement_great_kiss_to_you = "CgkI0Yu3ldkQEAIQJQ";
    public const string achievement_cute_loli_hum = "CgkI0Yu3ldkQEAIQHw";
    public const string leaderboard_tokyo = "CgkI0Yu3ldkQEAIQDA";
    public const string achievement_nobody_pass = "CgkI0Yu3ldkQEAIQLw";
    public const string achievement_skull_collector_lv1 = "CgkI0Yu3ldkQEAIQAw";
    public const string achievement_skull_collector_lv2 = "CgkI0Yu3ldkQEAIQBA";
    public const string achievement_kawaii_deathuuuu = "CgkI0Yu3ldkQEAIQBg";
    public const string achievement_heart_collector_lv1 = "CgkI0Yu3ldkQEAIQIg";
    public const string achievement_heart_collector_lv2 = "CgkI0Yu3ldkQEAIQIw";
    public const string achievement_heart_collector_lv3 = "CgkI0Yu3ldkQEAIQJA";
    public const string achievement_soul_collector_lv2 = "CgkI0Yu3ldkQEAIQOA";
    public const string achievement_my_body = "CgkI0Yu3ldkQEAIQPA";
    public const string achievement_some_weebs_ashes_here = "CgkI0Yu3ldkQEAIQKw";
    public const string achievement_brain_collector_lv1 = "CgkI0Yu3ldkQEAIQGg";
    public const string achievement_brain_collector_lv2 = "CgkI0Yu3ldkQEAIQGw";
    public const string achievement_brain_collector_lv3 = "CgkI0Yu3ldkQEAIQHA";
    public const string achievement_i_found_a_new_body = "CgkI0Yu3ldkQEAIQNQ";
    public const string achievement_im_queen_now_deathchan = "CgkI0Yu3ldkQEAIQNA";
    public const string achievement_souls_collector_lv3 = "CgkI0Yu3ldkQEAIQOQ";
    public const string achievement_the_true_flames_arrive = "CgkI0Yu3ldkQEAIQKg";
    public const string leaderboard_shanghai = "CgkI0Yu3ldkQEAIQDQ";
    public const string achievement_tea_time = "CgkI0Yu3ldkQEAIQMA";
    public const string achievement_stylist = "CgkI0Yu3ldkQEAIQFw";
    public const string achievement_the_princess_of_blood = "CgkI0Yu3ldkQEAIQLA";
    public const string achievement_i_comeback_from_dead = "CgkI0Yu3ldkQEAIQHg";
    public const string achievement_listening_to_kawaii_music = "CgkI0Yu3ldkQEAIQCQ";
    public const string achievement_blood_collector_lv3 = "CgkI0Yu3ldkQEAIQMw";
    public const string leaderboard_new_york = "CgkI0Yu3ldkQEAIQEg";
    public const string achievement_take_care_with_your_legs_weebs = "CgkI0Yu3ldkQEAIQHQ";
}
