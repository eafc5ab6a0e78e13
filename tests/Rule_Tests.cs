/*
 * Pins single rules under the larger flows: the upgrade cap, the LVL_COMPLETED high mark, the
 * rating answers, continuing with a long clock, and the time-out. Tests write PlayerPrefs directly
 * to reach a state without playing up to it.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, each once.</summary>
public class Rule_Tests : Game_Test
{
    [Fact]
    public void At_the_slot_cap_an_upgrade_neither_charges_nor_opens_the_panel()
    {
        PlayerPrefs.SetFloat("CAR_1_ENGINE_SLOT", 10);
        PlayerPrefs.SetInt("CURRENT_GOLD", 1000);
        Do("wait 0.1");
        // Called directly, since a capped button is not pressable.
        GameObject.Find("Garage").GetComponent<CAR_UPGRADE>().BT_Upgrade_Engine();

        Assert.Equal(1000, Gold());
        Assert.Equal(4000, PlayerPrefs.GetInt("CAR_1_ENGINE"));
        Assert.False(Shown("NotEnough_Can"));
    }

    [Fact]
    public void Replaying_an_earlier_level_pays_but_does_not_raise_LVL_COMPLETED()
    {
        Enter_Level(1);
        // Set after entering, so finishing level 1 falls below the recorded 3.
        PlayerPrefs.SetInt("LVL_COMPLETED", 3);
        Do("click OK_BT");
        Finish();

        Assert.True(Gold() > 0);
        Assert.Equal(3, PlayerPrefs.GetInt("LVL_COMPLETED"));
    }

    [Fact]
    public void Rate_prompt_Later_only_closes_and_Never_stops_it_for_good()
    {
        PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
        Enter_Level(1);
        // Later only closes the prompt and zeroes the count; Never sets RATE_CLICK without opening
        // a link, after which a count of 3 no longer stops Next.
        Do("click Next_BT", "click RateLater_BT");
        Assert.False(Shown("RateUS_Can"));
        Assert.Equal(0, PlayerPrefs.GetInt("RATE_CLICK"));
        Assert.Equal(0, PlayerPrefs.GetInt("RATE_ALERT_OPEN"));

        PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
        Do("click Next_BT", "click RateNever_BT");
        Assert.Equal(1, PlayerPrefs.GetInt("RATE_CLICK"));
        Assert.DoesNotContain("URL opened", Reports.ToString());

        PlayerPrefs.SetInt("RATE_ALERT_OPEN", 3);
        Do("click Next_BT", "wait 2");
        Assert.False(Shown("RateUS_Can"));
        Assert.Equal("LEVEL - 2", Text("LVL_NO_TXT"));
    }

    [Fact]
    public void Continue_keeps_a_clock_of_more_than_30_seconds()
    {
        Enter_Level(10);
        Do("click OK_BT", "wait 10", "touch Rotor FR_WHEEL", "wait 1", "click WatchVideo_BT");

        // 175 less the 11 seconds waited leaves 164 to 165, and continuing keeps that rather than
        // topping it up.
        Assert.InRange(PlayArea.timeLeft, 164f, 165f);
    }

    [Fact]
    public void Running_out_of_time_is_game_over_with_sound_kept_on()
    {
        Enter_Level(1);
        Do("click OK_BT", "wait 29");
        Assert.False(Shown("LVL_Failed_Can"));

        Do("wait 4");
        Assert.True(Shown("LVL_Failed_Can"));
        Assert.Equal("TIME  -  00:00", Text("Time_TXT"));
        // Unlike a crash, running out of time leaves the volume at 1.
        Assert.Equal(1, AudioListener.volume);
    }
}
