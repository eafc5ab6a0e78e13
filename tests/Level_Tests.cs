/*
 * Plays levels through the Player's commands and checks clocks, canvases, PlayerPrefs, the car and
 * the reports on standard error. Tests enter a level with Enter_Level and usually click OK_BT,
 * since the clock runs only after the mission panel closes. Level clocks start at 30 seconds for
 * level 1, 50 for level 2, 80 for levels 4 and 5, and 175 for level 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 to 24: the level scene, the moving things and the sound manager.</summary>
public class Level_Tests : Game_Test
{
    [Fact]
    public void Level_5_is_set_up_at_night_with_its_track_time_coins_and_the_bought_car()
    {
        // Two clicks in the garage buy one engine upgrade, which the level's car must carry as
        // 4200 torque.
        Do("click FreeCoin_BT", "click Engine_BT");
        Enter_Level(5);

        Assert.NotNull(GameObject.Find("Track_5"));
        Assert.Null(GameObject.Find("Track_1"));
        Assert.Equal("TIME  -  01:20", Text("Time_TXT"));
        Assert.InRange(int.Parse(Text("LVLCoin_TXT")), 650, 749);
        Assert.Contains("skybox Sky_Night", Do("show"));
        Assert.Null(GameObject.Find("Sun"));
        Assert.NotNull(GameObject.Find("Car_Light_L"));
        Assert.NotNull(GameObject.Find("Car_Light_R"));
        Assert.Equal(new[] { 4200f, 160f, 3000f }, new[] { Car().engineTorque, Car().maxspeed, Car().brake });
    }

    [Fact]
    public void Mission_panel_tells_the_checkpoints_and_holds_the_clock_until_OK()
    {
        Enter_Level(4);
        Assert.True(Shown("MissionInfo_Can"));
        Assert.Contains("[ 15 ]", Text("Mission_info_TXT"));
        Assert.Equal("POINT - 0/15", Text("LVL_CheckPoint_TXT"));
        // Three seconds with the mission panel open leave the clock at 80 seconds; after OK, two
        // seconds take it to 01:18.
        Do("wait 3");
        Assert.Equal("TIME  -  01:20", Text("Time_TXT"));

        Do("click OK_BT", "wait 2");
        Assert.False(Shown("MissionInfo_Can"));
        Assert.Equal("TIME  -  01:18", Text("Time_TXT"));
    }

    [Fact]
    public void Clock_counts_down_in_minutes_and_seconds_beside_level_coins_and_resets()
    {
        Enter_Level(10);
        Assert.Equal("TIME  -  02:55", Text("Time_TXT"));
        // 175 less 5.5 is 169.5, shown as 02:49, so the display drops the fraction.
        Do("click OK_BT", "wait 5.5");
        Assert.Equal("TIME  -  02:49", Text("Time_TXT"));
        Assert.Equal("LEVEL - 10", Text("LVL_NO_TXT"));
        Assert.Equal("" + PlayArea.LVL_Coin, Text("LVLCoin_TXT"));
        Assert.Equal("3", Text("CarReset_TXT"));
    }

    [Fact]
    public void Four_wheels_on_the_finish_complete_the_level_and_pay_coins_and_time()
    {
        Enter_Level(1);
        // Three wheels on the finish do not complete the level, even after a second.
        Do("click OK_BT", "wait 5", "touch Finish FL_WHEEL", "touch Finish FR_WHEEL", "touch Finish RL_WHEEL", "wait 1");
        Assert.False(Shown("LVL_Complete_Can"));

        Do("touch Finish RR_WHEEL", "wait 1");

        Assert.True(Shown("LVL_Complete_Can"));
        Assert.True(Car().GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("sound played: Level_Complete", Reports.ToString());
        // Waits of 5, 1 and 1 leave 23 of the 30 seconds, and the 46 coins above LVL_Coin are
        // twice those 23.
        Assert.Equal(23, (int)PlayArea.timeLeft);
        Assert.Equal(PlayArea.LVL_Coin + 46, Gold());
        Assert.Equal("" + Gold(), Text("LVLComp_TotalCoin_TXT"));
        Assert.Equal(1, PlayerPrefs.GetInt("LVL_COMPLETED"));
        Assert.Equal(1, PlayerPrefs.GetInt("RATE_ALERT_OPEN"));
        Do("wait 4");
        Assert.Contains("interstitial ad shown", Reports.ToString());
    }

    [Fact]
    public void Checkpoints_show_one_at_a_time_count_in_order_and_the_last_completes()
    {
        Enter_Level(4);
        Do("click OK_BT");
        // Only the first checkpoint exists at first, so Do reports that the second has no live
        // object.
        Assert.Contains("no live object is named CheckPoint_2", Do("touch CheckPoint_2 FL_WHEEL"));

        // The body counts as well as a wheel, and the touched checkpoint disappears.
        Do("touch CheckPoint_1 CAR_BODY");
        Assert.Equal("POINT - 1/15", Text("LVL_CheckPoint_TXT"));
        Assert.Contains("sound played: CheckPoint", Reports.ToString());
        Assert.Null(GameObject.Find("CheckPoint_1"));

        Do(Enumerable.Range(2, 14).Select(n => "touch CheckPoint_" + n + " FR_WHEEL").ToArray());
        Assert.False(Shown("LVL_Complete_Can"));
        Do("touch CheckPoint_15 FR_WHEEL", "wait 1");
        Assert.Equal("POINT - 15/15", Text("LVL_CheckPoint_TXT"));
        Assert.True(Shown("LVL_Complete_Can"));
    }

    [Fact]
    public void Hitting_an_obstacle_is_game_over()
    {
        Enter_Level(1);
        Do("click OK_BT", "touch Hammer CAR_BODY", "wait 1");

        Assert.True(Shown("LVL_Failed_Can"));
        Assert.True(Car().GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("sound played: Game_Over", Reports.ToString());
        // Two seconds after the crash, the listener is muted and an interstitial ad is shown.
        Do("wait 2");
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("interstitial ad shown", Reports.ToString());
    }

    [Fact]
    public void Pause_holds_the_clock_freezes_the_car_and_mutes_until_resume()
    {
        Enter_Level(1);
        // While paused, three seconds pass and the clock holds at 00:30; after resuming, two
        // seconds bring it to 00:28.
        Do("click OK_BT", "click Pause_BT", "wait 3");

        Assert.True(Shown("Pause_Can"));
        Assert.Equal("TIME  -  00:30", Text("Time_TXT"));
        Assert.True(Car().GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0, AudioListener.volume);

        Do("click Resume_BT", "wait 2");
        Assert.False(Shown("Pause_Can"));
        Assert.Equal("TIME  -  00:28", Text("Time_TXT"));
        Assert.False(Car().GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Restart_replays_the_level_Next_goes_on_and_after_level_10_home()
    {
        Enter_Level(2);
        // Restart reloads the scene, and the level 2 clock starts over at 50 seconds despite the
        // three that passed.
        Do("click OK_BT", "wait 3", "click Restart_BT", "wait 2");
        Assert.Equal("PlayArea_Final", Scene());
        Assert.Equal("TIME  -  00:50", Text("Time_TXT"));

        Do("click Next_BT", "wait 2");
        Assert.Equal("LEVEL - 3", Text("LVL_NO_TXT"));

        PlayerPrefs.SetInt("LVL_NO", 10);
        Do("click Next_BT", "wait 2");
        Assert.Equal("Splash", Scene());
    }

    [Fact]
    public void After_three_completions_Next_asks_for_a_rating_and_Yes_opens_the_store()
    {
        // The completion raises the count from 2 to 3, and at 3 Next opens the prompt and keeps
        // the scene.
        PlayerPrefs.SetInt("RATE_ALERT_OPEN", 2);
        Enter_Level(1);
        Do("click OK_BT");
        Finish();
        Do("click Next_BT");

        Assert.True(Shown("RateUS_Can"));
        Assert.Equal("PlayArea_Final", Scene());
        Do("click RateYes_BT");
        Assert.False(Shown("RateUS_Can"));
        Assert.Contains("URL opened: https://example.com/rate", Reports.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("RATE_CLICK"));
    }

    [Fact]
    public void Double_cash_by_video_pays_the_total_again_once()
    {
        Enter_Level(1);
        Do("click OK_BT");
        Finish();
        int paid = Gold();
        Transform button = GameObject.Find("DoubleCash_BT").transform;
        Vector3 scale = button.localScale;
        Do("wait 0.5");
        Assert.NotEqual(scale, button.localScale);
        Do("click DoubleCash_BT");

        Assert.Equal(2 * paid, Gold());
        Assert.Equal("" + 2 * paid, Text("LVLComp_TotalCoin_TXT"));
        // Once used, the button is not pressable, a second click pays nothing and the pulsing
        // stops.
        Assert.False(Pressable("DoubleCash_BT"));
        scale = button.localScale;
        Do("click DoubleCash_BT", "wait 0.5");
        Assert.Equal(2 * paid, Gold());
        Assert.Equal(scale, button.localScale);
    }

    [Fact]
    public void Continue_by_video_closes_the_panel_tops_up_the_clock_and_resets_the_car()
    {
        Enter_Level(1);
        // Reset_Point sets where a reset puts the car, (0, 0, 200); 25 of the 30 seconds pass
        // before the pole fails the level.
        Do("click OK_BT", "touch Reset_Point CAR_BODY", "wait 25", "touch Pole CAR_BODY", "wait 1");
        Assert.True(Shown("LVL_Failed_Can"));

        Do("click WatchVideo_BT", "wait 1");

        Assert.False(Shown("LVL_Failed_Can"));
        // One second after continuing, the clock reads about 59, far above the few seconds that
        // were left.
        Assert.InRange(PlayArea.timeLeft, 58.9f, 59.1f);
        Assert.Equal(new Vector3(0, 0, 200), Car().transform.position);
        Assert.Contains("gear back to default", Reports.ToString());
        Assert.False(Pressable("WatchVideo_BT"));
        Assert.False(GameObject.Find("WatchVideo_BT").GetComponent<Scale_Animation>().enabled);
    }

    [Fact]
    public void Three_resets_a_level_while_slow_then_a_stopped_car_is_game_over()
    {
        Enter_Level(1);
        // At speed 10 the reset is refused and the count stays 3; at speed 4 it works, so the
        // limit lies between those speeds.
        Do("click OK_BT", "speed 10", "click CarReset_BT");
        Assert.Equal("3", Text("CarReset_TXT"));

        Do("speed 0", "touch Reset_Point FL_WHEEL", "speed 4", "click CarReset_BT");
        Assert.Equal("2", Text("CarReset_TXT"));
        Assert.Equal(new Vector3(0, 0, 200), Car().transform.position);
        Assert.Equal(0, Car().speed);

        // Two more resets bring the count to 0 and the level goes on; one more press on the
        // stopped car fails it.
        Do("click CarReset_BT", "click CarReset_BT", "wait 1");
        Assert.Equal("0", Text("CarReset_TXT"));
        Assert.False(Shown("LVL_Failed_Can"));
        Do("click CarReset_BT", "wait 1");
        Assert.True(Shown("LVL_Failed_Can"));
    }

    [Fact]
    public void Hammer_pole_rotors_turntable_and_blinking_text_move()
    {
        // In the menu, the garage turntable turns and the Select Level text fades within 0.4
        // seconds.
        Transform turntable = GameObject.Find("Garage_Car").transform;
        float turn = turntable.localEulerAngles.y, alpha = GameObject.Find("Select_Level_TXT").GetComponent<UnityEngine.UI.Text>().color.a;
        Do("wait 0.4");
        Assert.NotEqual(turn, turntable.localEulerAngles.y);
        Assert.NotEqual(alpha, GameObject.Find("Select_Level_TXT").GetComponent<UnityEngine.UI.Text>().color.a);

        Enter_Level(1);
        Transform[] moving = new[] { "Hammer", "Pole", "Rotor", "Rotor_X" }.Select(name => GameObject.Find(name).transform).ToArray();
        // Each vector holds the value that moves for its part: the hammer's x angle, the pole's
        // height, the rotor's z angle and Rotor_X's x angle.
        Vector3[] before = moving.Select(part => new Vector3(part.localEulerAngles.x, part.localPosition.y, part.localEulerAngles.z)).ToArray();
        Do("wait 4");
        Vector3[] after = moving.Select(part => new Vector3(part.localEulerAngles.x, part.localPosition.y, part.localEulerAngles.z)).ToArray();
        Assert.NotEqual(before[0].x, after[0].x);
        // The pole must drop by more than one unit, not just move.
        Assert.True(after[1].y < before[1].y - 1);
        Assert.NotEqual(before[2].z, after[2].z);
        Assert.NotEqual(before[3].x, after[3].x);
    }

    [Fact]
    public void One_sound_object_plays_menu_music_a_level_track_and_effects()
    {
        Sound_Manager sound = Sound();
        Assert.Equal(0.5f, sound.BG_Sound.volume);

        Enter_Level(1);
        // The same Sound_Manager lives across scenes: menu music plays at 0.5, and in the level a
        // Playarea_Clip track plays at 0.2 with the menu music at 0.
        Assert.Same(sound, Sound());
        Assert.Contains(sound.Playarea_BG.clip, sound.Playarea_Clip);
        Assert.Equal(0.2f, sound.Playarea_BG.volume);
        Assert.Equal(0, sound.BG_Sound.volume);

        Do("click OK_BT", "click Home_BT", "wait 2");
        Assert.Equal("Splash", Scene());
        // After Home there is still one manager, the same object, with menu music back at 0.5.
        Assert.Single(GameObject.FindObjectsOfType<Sound_Manager>());
        Assert.Same(sound, Sound());
        Assert.Equal(0.5f, sound.BG_Sound.volume);
        // The three clicks are Level_1_BT inside Enter_Level, OK_BT and Home_BT, each reporting
        // the Click sound once.
        Assert.Equal(3, Reports.ToString().Split("sound played: Click").Length - 1);
    }
}
