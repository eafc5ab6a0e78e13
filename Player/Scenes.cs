// Builds the game's three scenes in code, in place of the engine's scene files: every object,
// script and inspector field that the scripts read, under the names that a user types.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder makes its scene's objects in code; their names are both what commands type and what
/// scripts look up, such as SOUND and PlayArea.
/// </summary>
public static class Scenes
{
    /// <summary>The car's wheels and body, each a collider tagged with its name.</summary>
    public static readonly string[] Car_Parts = { "FL_WHEEL", "FR_WHEEL", "RL_WHEEL", "RR_WHEEL", "CAR_BODY" };

    /// <summary>
    /// These names must match what gets loaded: Program starts Splash, and Splash.BT_Level loads
    /// Loading.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Splash", Splash);
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("PlayArea_Final", PlayArea_Final);
    }

    static void Splash()
    {
        // A second SOUND destroys itself in Sound_Manager.Awake, so the first one serves every scene.
        GameObject sound = Obj("SOUND");
        Sound_Manager sound_manager = sound.AddComponent<Sound_Manager>();
        // Each call adds another AudioSource to SOUND holding a clip of the given name, so every
        // Sound_Manager field gets its own source.
        AudioSource Source(string clip)
        {
            AudioSource source = sound.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = clip };
            return source;
        }
        sound_manager.BG_Sound = Source("Menu_Music");
        sound_manager.BT_Sound = Source("Click");
        sound_manager.BT_Sound_2 = Source("Alert");
        sound_manager.BT_Buy_Sound = Source("Buy");
        sound_manager.CheckPoint_Sound = Source("CheckPoint");
        sound_manager.LVL_Complete = Source("Level_Complete");
        sound_manager.GAME_OVER = Source("Game_Over");
        sound_manager.Clock = Source("Clock");
        sound_manager.Playarea_BG = Source("Level_Music");
        sound_manager.Playarea_Clip = Enumerable.Range(1, 3).Select(n => new AudioClip { name = "Level_Music_" + n }).ToArray();
        sound.AddComponent<RateUS_Share>().Rate_URL = "https://example.com/rate";
        sound.AddComponent<Ads_Manager>();

        GameObject main_camera = Obj("Main Camera");
        Splash splash = main_camera.AddComponent<Splash>();
        // The not-enough panel is a child of Main Camera and starts hidden until BT_NotEnough_Open
        // shows it.
        splash.NotEnough_Can = Obj("NotEnough_Can", main_camera).AddComponent<Canvas>();
        splash.NotEnough_Can.enabled = false;
        GameObject car = Obj("Garage_Car", main_camera);
        car.AddComponent<Rotation_Obj>();
        splash.Car_Anim = car.AddComponent<Animation>();

        CAR_UPGRADE upgrade = Add<CAR_UPGRADE>("Garage");
        // Fields fills the script's Text and Canvas fields first; the arrays below aren't of those
        // types, so they are set here.
        Fields(upgrade);
        string[] stats = { "Engine", "Speed", "Brake" };
        // Index 0 is Engine, 1 Speed and 2 Brake in all four arrays, and the button named Speed_BT
        // calls BT_Upgrade_Speed.
        upgrade.Fill_Bar = stats.Select(stat => Add<Image>(stat + "_Fill")).ToArray();
        upgrade.Fill_Value = stats.Select(stat => Add<Text>(stat + "_Slot_TXT")).ToArray();
        upgrade.BUY_TXT_Value = stats.Select(stat => Add<Text>(stat + "_Price_TXT")).ToArray();
        upgrade.Upgrade_BT = stats.Select(stat => Wired_Button(stat + "_BT", upgrade, "BT_Upgrade_" + stat)).ToArray();
        upgrade.ColorPrice_Value = Enumerable.Range(1, 6).Select(n => Obj("Color_" + n + "_Price")).ToArray();
        for (int n = 1; n <= 6; n++)
        {
            // Colour n shows 250 × (n − 1) dollars, so Color_1 reads "0 $" and Color_4 "750 $"; n
            // − 1 turns the 1-based colour into the array index.
            upgrade.ColorPrice_Value[n - 1].AddComponent<Text>().text = 250 * (n - 1) + " $";
            Wired_Button("Color_" + n + "_BT", upgrade, "BT_Color_" + n);
        }
        Wired_Button("Reset_BT", upgrade, "Reset_Upgrade");
        // The RawImage sits on the Control_BT button's own object, so a texture set on it shows on
        // the button.
        upgrade.Control_BT = Wired_Button("Control_BT", upgrade, "Controll_Click").gameObject.AddComponent<RawImage>();
        upgrade.Control_BT2 = Add<RawImage>("Control_BT2");
        upgrade.Control_IMG = Enumerable.Range(1, 3).Select(n => new Texture { name = "Control_" + n }).ToArray();
        upgrade.FreeCoin_BT = Wired_Button("FreeCoin_BT", upgrade, "BT_FreeCoin");

        for (int n = 1; n <= 10; n++)
        {
            // A for loop shares one variable across iterations, so the lambda captures this copy;
            // capturing n, every level button would call BT_Level(11).
            int level = n;
            // These buttons use lambdas, not Wired_Button, because BT_Level takes the level
            // number.
            Add<Button>("Level_" + n + "_BT").onClick = () => splash.BT_Level(level);
        }
        Wired_Button("Sound_BT", splash, "BT_Sound_OnOff");
        Wired_Button("Music_BT", splash, "BT_Music_OnOff");
        Wired_Button("NotEnough_Close_BT", splash, "BT_NotEnough_Close");

        Text blink = Add<Text>("Select_Level_TXT");
        blink.text = "SELECT LEVEL";
        Image_Open_Close open_close = blink.gameObject.AddComponent<Image_Open_Close>();
        open_close.RAW_IMG = false;
        open_close.TXT = true;
    }

    static void Loading()
    {
        Loading_Script loading = Add<Loading_Script>("Loading");
        loading.Fill_Bar = Add<Image>("Fill_Bar");
        loading.Count_TXT = Add<Text>("Count_TXT");
    }

    /// <summary>PlayArea starts before Level_Manager, which sets the time and coins that PlayArea clears.</summary>
    static void PlayArea_Final()
    {
        PlayArea play = Add<PlayArea>("PlayArea");
        // Checkpoint_TXT_Obj starts inactive; it is neither Text nor Canvas, so Fields leaves it
        // to this line.
        play.Checkpoint_TXT_Obj = Obj("Checkpoint_TXT_Obj", null, false);
        Fields(play);
        // This must follow Fields, which creates LVL_CheckPoint_TXT; under the inactive parent the
        // text stays out of Find's reach until the parent is switched on.
        play.LVL_CheckPoint_TXT.transform.parent = play.Checkpoint_TXT_Obj.transform;
        Wired_Button("OK_BT", play, "Mission_Info_OK");
        play.Pause_BT = Wired_Button("Pause_BT", play, "BT_Pause");
        Wired_Button("Resume_BT", play, "BT_Resume");
        Wired_Button("Restart_BT", play, "BT_Restart");
        Wired_Button("Home_BT", play, "BT_Home");
        Wired_Button("Next_BT", play, "BT_Next");
        play.DoubleCash_BT = Wired_Button("DoubleCash_BT", play, "Video_To_DoubleCash");
        play.DoubleCash_BT.gameObject.AddComponent<Scale_Animation>();
        play.WatchVideo_BT = Wired_Button("WatchVideo_BT", play, "Video_To_Countinue");
        play.WatchVideo_BT.gameObject.AddComponent<Scale_Animation>();
        Wired_Button("CarReset_BT", play, "RESET_CAR");
        Wired_Button("RateYes_BT", play, "BT_RateUS_YES");
        Wired_Button("RateLater_BT", play, "BT_RateUS_Later");
        Wired_Button("RateNever_BT", play, "BT_RateUS_Never");

        // Starts run in the order scripts were added, so this line stays after the PlayArea one.
        Level_Manager level = Add<Level_Manager>("Level_Manager");
        level.Sky = new[] { "Sky_Day", "Sky_Cloudy", "Sky_Night" }.Select(sky => new Material { name = sky }).ToArray();
        level.Dir_Light_Obj = Obj("Sun");
        level.Car_Light_Obj = new[] { Obj("Car_Light_L", null, false), Obj("Car_Light_R", null, false) };
        // Ten tracks, all inactive; track n sits at index n − 1.
        level.Lvl_Track = new GameObject[10];
        for (int n = 1; n <= 10; n++)
        {
            GameObject track = level.Lvl_Track[n - 1] = Obj("Track_" + n, null, false);
            // Levels 4 and 5 have checkpoint sequences of 15 and 12 inactive triggers,
            // CheckPoint_1 upward; every other track ends in one active Finish trigger, live only
            // once its track is.
            if (n == 4 || n == 5)
            {
                track.AddComponent<CheckPoint_Sequence>().CheckPOINT = Enumerable.Range(1, n == 4 ? 15 : 12).Select(point =>
                {
                    GameObject check_point = Trigger("CheckPoint_" + point, track, false);
                    check_point.AddComponent<CheckPoint_Collect>();
                    return check_point;
                }).ToArray();
            }
            else
            {
                Trigger("Finish", track, true).AddComponent<LVL_Complete_CHK>();
            }
        }

        GameObject car = Obj("Car");
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<Car_Upgrade_Check>();
        // Each part is a child of Car with a solid collider and a tag equal to its name, and is
        // the part Touch passes to the object touched.
        foreach (string part in Car_Parts)
        {
            GameObject collider = Obj(part, car, true);
            collider.tag = part;
            collider.AddComponent<Collider>();
        }
        Obj("CAR_RESET_POS");
        GameObject reset_point = Trigger("Reset_Point", null, true);
        // The reset point is a trigger 200 units along z, turned 90° about y.
        reset_point.transform.position = new Vector3(0, 0, 200);
        reset_point.transform.localEulerAngles = new Vector3(0, 90, 0);
        reset_point.AddComponent<RESET_LAST_POINT>();
        // Each obstacle has a solid collider and Over_Collision, so touching it sends
        // OnCollisionEnter.
        Obstacle("Hammer").AddComponent<Move_Hammer>().value = 1;
        Obstacle("Pole").AddComponent<Move_Pole>().value = 3;
        Obstacle("Rotor").AddComponent<Rotate_OBJ>();
        Obstacle("Rotor_X").AddComponent<Rotate_OBJ_X>();
        Obj("Gear").AddComponent<RCC_UIDashboardButton>();
    }

    /// <summary>
    /// The object joins the engine's list in its constructor, so creation order is the order Find
    /// and show search.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every call makes a new object, so two calls with one name give two objects and Find returns
    /// the earlier.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() { return Obj(name).AddComponent<T>(); }

    static GameObject Trigger(string name, GameObject parent, bool active)
    {
        GameObject go = Obj(name, parent, active);
        // isTrigger makes Touch send OnTriggerEnter to this object's scripts.
        go.AddComponent<Collider>().isTrigger = true;
        return go;
    }

    static GameObject Obstacle(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<Collider>();
        go.AddComponent<Over_Collision>();
        return go;
    }

    /// <summary>A button whose click calls the script's public method of that name.</summary>
    static Button Wired_Button(string name, MonoBehaviour script, string method)
    {
        Button button = Add<Button>(name);
        // CreateDelegate binds this script instance by method name; a name with no matching
        // parameterless method throws while the scene is built.
        button.onClick = (Action)Delegate.CreateDelegate(typeof(Action), script, method);
        return button;
    }

    /// <summary>Each Text and Canvas field of the script gets an object of the field's name; canvases start hidden.</summary>
    static void Fields(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only fields of exactly Text or Canvas type are filled, each with a new top-level
            // object named after the field; any earlier value is replaced.
            if (field.FieldType == typeof(Text)) field.SetValue(script, Add<Text>(field.Name));
            if (field.FieldType == typeof(Canvas))
            {
                Canvas canvas = Add<Canvas>(field.Name);
                canvas.enabled = false;
                field.SetValue(script, canvas);
            }
        }
    }
}
