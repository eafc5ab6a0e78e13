/*
 * Checks the menu scene, Splash, with its garage, and the Loading scene between menu and level.
 * Coins come from FreeCoin_BT at 500 a click, so tests press it before buying. Results are read
 * back from PlayerPrefs; where a test writes them directly, a 0.1-second wait lets the screen show
 * the new values, and a second Program.Start stands for a relaunch on the same file.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 10: the garage and menu, and the loading screen.</summary>
public class Menu_Tests : Game_Test
{
    [Fact]
    public void First_start_seeds_defaults_once_and_a_second_start_keeps_what_was_bought()
    {
        Assert.Equal(4000, PlayerPrefs.GetInt("CAR_1_ENGINE"));
        Assert.Equal(3, PlayerPrefs.GetInt("CONTROL_NO"));
        Do("click FreeCoin_BT", "click Engine_BT");

        // The relaunch keeps the purchase: engine 4200 instead of the first-start 4000, slot 1 of
        // 10, and 500 less 220 leaves 280 coins.
        Program.Start();

        Assert.Equal(4200, PlayerPrefs.GetInt("CAR_1_ENGINE"));
        Assert.Equal("1/10", Text("Engine_Slot_TXT"));
        Assert.Equal("280", Text("Coin_TXT"));
    }

    [Fact]
    public void Garage_screen_shows_prices_bars_coins_and_price_tags()
    {
        Assert.Equal(new[] { "220 $", "250 $", "230 $" }, new[] { Text("Engine_Price_TXT"), Text("Speed_Price_TXT"), Text("Brake_Price_TXT") });
        Assert.Equal("0/10", Text("Speed_Slot_TXT"));
        Assert.Contains("Brake_Fill: fill 0", Do("show"));
        // Colour 1 has no price tag because it is free; colour 6 costs 1250.
        Assert.Null(GameObject.Find("Color_1_Price"));
        Assert.Equal("1250 $", Text("Color_6_Price"));

        PlayerPrefs.SetFloat("CAR_1_BRAKE_SLOT", 10);
        PlayerPrefs.SetInt("CURRENT_GOLD", 777);
        Do("wait 0.1");

        Assert.Equal("777", Text("Coin_TXT2"));
        Assert.Equal("10/10", Text("Brake_Slot_TXT"));
        // A brake slot at its cap of 10 makes Brake_BT unpressable.
        Assert.False(Pressable("Brake_BT"));
        Assert.True(Pressable("Engine_BT"));
    }

    [Fact]
    public void Upgrades_cost_their_price_raise_the_stat_by_a_tenth_and_need_enough_coins()
    {
        Do("click FreeCoin_BT", "click FreeCoin_BT", "click Engine_BT", "click Speed_BT", "click Brake_BT", "click Brake_BT");

        // 1000 coins less engine 220, speed 250 and brakes at 230 then 260 leave 40; the prices
        // rise to 240, 275 and 290.
        Assert.Equal(1000 - 220 - 250 - 230 - 260, Gold());
        Assert.Equal(4200, PlayerPrefs.GetInt("CAR_1_ENGINE"));
        Assert.Equal(169, PlayerPrefs.GetInt("CAR_1_SPEED"));
        Assert.Equal(4200, PlayerPrefs.GetInt("CAR_1_BRAKE"));
        Assert.Equal(new[] { "240 $", "275 $", "290 $" }, new[] { Text("Engine_Price_TXT"), Text("Speed_Price_TXT"), Text("Brake_Price_TXT") });
        Assert.Contains("animation played: Garage_Car", Reports.ToString());
        Assert.False(Shown("NotEnough_Can"));

        // 40 coins cannot pay 240, so gold and slot stay as they were and the panel opens.
        Do("click Engine_BT");

        Assert.Equal(40, Gold());
        Assert.Equal(1f, PlayerPrefs.GetFloat("CAR_1_ENGINE_SLOT"));
        Assert.True(Shown("NotEnough_Can"));
        Do("click NotEnough_Close_BT");
        Assert.False(Shown("NotEnough_Can"));
    }

    [Fact]
    public void Colours_cost_250_to_1250_once_and_colour_1_is_free()
    {
        // Of 1500 coins, colour 1 costs nothing and colour 2 costs 250 only on its first click.
        Do("click FreeCoin_BT", "click FreeCoin_BT", "click FreeCoin_BT", "click Color_1_BT", "click Color_2_BT", "click Color_2_BT");

        Assert.Equal(1250, Gold());
        Assert.Equal(1, PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2"));
        Assert.Null(GameObject.Find("Color_2_Price"));
        Assert.False(Shown("NotEnough_Can"));

        // Colour 6 takes the last 1250, so colour 3 is refused.
        Do("click Color_6_BT", "click Color_3_BT");

        Assert.Equal(0, Gold());
        Assert.Equal(1, PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_6"));
        Assert.Equal(0, PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_3"));
        Assert.True(Shown("NotEnough_Can"));
    }

    [Fact]
    public void Reset_upgrades_sets_the_lower_base_values_and_shows_colour_prices_again()
    {
        Do("click FreeCoin_BT", "click Engine_BT", "click Color_2_BT", "click Reset_BT", "wait 0.1");

        // Reset sets engine, speed and brake to 3000, 100 and 2500, below the first-start engine
        // of 4000.
        Assert.Equal(3000, PlayerPrefs.GetInt("CAR_1_ENGINE"));
        Assert.Equal(100, PlayerPrefs.GetInt("CAR_1_SPEED"));
        Assert.Equal(2500, PlayerPrefs.GetInt("CAR_1_BRAKE"));
        Assert.Equal("0/10", Text("Engine_Slot_TXT"));
        Assert.Equal(0, PlayerPrefs.GetInt("CAR_1_COLOR_TEXTURE_2"));
        Assert.Equal("250 $", Text("Color_2_Price"));
        Assert.Null(GameObject.Find("Color_1_Price"));
    }

    [Fact]
    public void Control_scheme_goes_round_1_2_3_with_both_pictures()
    {
        Assert.Contains("Control_BT2: texture Control_3", Do("show"));
        // The default scheme 3 wraps to 1, then goes on to 2 and back to 3.
        Do("click Control_BT");
        Assert.Equal(1, PlayerPrefs.GetInt("CONTROL_NO"));
        Do("click Control_BT");
        Assert.Contains("Control_BT: pressable, texture Control_2", Do("show"));
        Assert.Contains("Control_BT2: texture Control_2", Do("show"));
        Do("click Control_BT");
        Assert.Equal(3, PlayerPrefs.GetInt("CONTROL_NO"));
    }

    [Fact]
    public void Free_coins_by_video_add_500()
    {
        Assert.True(Pressable("FreeCoin_BT"));
        Do("click FreeCoin_BT");
        Assert.Contains("rewarded ad shown", Reports.ToString());
        Assert.Equal("500", Text("Coin_TXT"));
    }

    [Fact]
    public void A_level_opens_from_the_menu_through_Loading_only_once_the_one_before_is_completed()
    {
        // Nothing is completed, so Level_2_BT is locked and the scene stays Splash.
        Do("click Level_2_BT", "wait 0.1");
        Assert.Equal("Splash", Scene());

        Do("click Level_1_BT");
        Assert.Equal("Loading", Scene());
        Do("wait 2");
        Assert.Equal("PlayArea_Final", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("LVL_NO"));
    }

    [Fact]
    public void Sound_and_music_switches_silence_effects_and_menu_music()
    {
        // A stored 1 for SOUND and MUSIC turns them off: menu music falls to 0, and the Engine_BT
        // click without coins gives no Alert sound.
        Do("click Sound_BT", "click Music_BT", "click Engine_BT");
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
        Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));
        Assert.Equal(0, Sound().BG_Sound.volume);
        Assert.DoesNotContain("sound played: Alert", Reports.ToString());

        // The silence survives a relaunch; clicking both again restores 0.5 and the Alert sound.
        Program.Start();
        Assert.Equal(0, Sound().BG_Sound.volume);

        Do("click Sound_BT", "click Music_BT", "click Engine_BT");
        Assert.Equal(0.5f, Sound().BG_Sound.volume);
        Assert.Contains("sound played: Alert", Reports.ToString());
    }

    [Fact]
    public void Loading_counts_to_99_then_loads_the_level_or_the_menu_after_Home()
    {
        Do("click Level_1_BT", "wait 1");
        // One second in, the count is a two-digit percentage from 10 to 99, and the bar is between
        // 0.1 and 0.98 full.
        Assert.Matches(@"^LOADING\.\.\. +[1-9]\d%$", Text("Count_TXT"));
        Assert.InRange(GameObject.Find("Fill_Bar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.1f, 0.98f);
        Do("wait 1");
        Assert.Equal("PlayArea_Final", Scene());
        Assert.False(EasyMobile.AdManager.IsShowingBannerAd());

        // Home from a level goes through Loading, leaves CHK_HOME at 0 and shows the banner that
        // was hidden in the level.
        Do("click Home_BT", "wait 0.1");
        Assert.Equal("Loading", Scene());
        Assert.Equal(0, PlayerPrefs.GetInt("CHK_HOME"));
        Assert.True(EasyMobile.AdManager.IsShowingBannerAd());
        Do("wait 2");
        Assert.Equal("Splash", Scene());
    }
}
