// The start: does the engine's part, loading scene Splash, then playing one typed command a line
// until quit or the end of input. The engine's own reports go to standard error.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start and Do share the engine's global objects, time and PlayerPrefs, so Start must run before
/// the first Do.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // Null is tested first, so end of input stops the loop without calling Do.
        while ((line = Console.ReadLine()) != null && Do(line, Console.Out)) { }
    }

    /// <summary>Starts the game afresh: Splash loaded and its first frame run.</summary>
    public static void Start()
    {
        // Reset destroys every object, kept ones too, and reloads PlayerPrefs, so a restart keeps
        // only saved values.
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // Frame ends with the pending scene load, so the first Frame brings Splash in and the
        // second runs its scripts' Start.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Plays one command, echoed first; false for quit. Clicks and touches are followed by a frame.</summary>
    public static bool Do(string line, TextWriter output)
    {
        output.WriteLine("> " + line);
        // Extra spaces are dropped: "click   OK_BT " gives two words; a blank line gives none and
        // gets the unknown-command reply.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // Only show with a name widens the search to inactive objects too; click and touch reach
        // only live ones.
        if (words.Length == 2 && command == "show" && !target) target = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(go => go.name == words[1]);
        float number = 0;
        // The invariant culture makes "0.5" parse the same under any locale.
        bool is_number = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words.Length > 1 && !target && (command == "click" || command == "touch" || command == "show"))
        {
            output.WriteLine((command == "show" ? "no object" : "no live object") + " is named " + words[1]);
            return true;
        }
        // Errors thrown while a command runs become one "error:" line, and the session goes on.
        try
        {
            // Word count is matched along with the name, so "quit now" is unknown; wait runs
            // Math.Round(seconds × 60) frames, e.g. 0.5 runs 30, and a negative number runs none.
            if (command == "quit" && words.Length == 1) return false;
            else if (command == "click" && words.Length == 2) Click(target, output);
            else if (command == "wait" && is_number) for (int frame = 0; frame < Math.Round(number * 60); frame++) Engine.Frame();
            else if (command == "touch" && words.Length == 3) Touch(target, words[2], output);
            else if (command == "speed" && is_number) Speed(number, output);
            else if (command == "show" && words.Length == 1) Show(output);
            else if (command == "show" && words.Length == 2) Show(target, output);
            else if (command == "prefs" && words.Length == 1) Prefs(output);
            else output.WriteLine("unknown command; the commands are: click NAME, wait SECONDS, touch OBJECT PART, speed N, show, show NAME, prefs, quit");
        }
        catch (Exception e)
        {
            output.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// GetComponent gives the object's first Button; the frame after the press lets Starts,
    /// Updates, coroutines and any scene load it caused happen before the next command.
    /// </summary>
    static void Click(GameObject target, TextWriter output)
    {
        Button button = target.GetComponent<Button>();
        if (button == null)
        {
            output.WriteLine(target.name + " is not a button");
            return;
        }
        button.Press();
        Engine.Frame();
    }

    /// <summary>The car's part meets the object: OnTriggerEnter where its collider is a trigger, else OnCollisionEnter.</summary>
    static void Touch(GameObject target, string part_name, TextWriter output)
    {
        Collider collider = target.GetComponent<Collider>();
        // Only names in Car_Parts are looked up, so no other live object can pass as a part.
        GameObject part = Scenes.Car_Parts.Contains(part_name) ? GameObject.Find(part_name) : null;
        if (collider == null || !part)
        {
            output.WriteLine(collider == null ? target.name + " has no collider" : "no car part " + part_name + "; the parts are " + string.Join(", ", Scenes.Car_Parts));
            return;
        }
        // SendMessage reaches every script on the target; Engine.Call passes the argument only to
        // a method that declares a parameter.
        if (collider.isTrigger) target.SendMessage("OnTriggerEnter", part.GetComponent<Collider>());
        else target.SendMessage("OnCollisionEnter", new Collision { gameObject = part });
        Engine.Frame();
    }

    static void Speed(float speed, TextWriter output)
    {
        // Only cars with canControl set change, each to the number as given.
        RCC_CarControllerV3[] cars = GameObject.FindObjectsOfType<RCC_CarControllerV3>().Where(car => car.canControl).ToArray();
        if (cars.Length == 0) output.WriteLine("no car under control here");
        foreach (RCC_CarControllerV3 car in cars) car.speed = speed;
    }

    /// <summary>The scene, its sky and light, then what each live object shows.</summary>
    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name + ", skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none")
            + ", ambient light " + RenderSettings.ambientLight + ", sound volume " + AudioListener.volume);
        // Only live objects are listed, in creation order; an object with nothing to show is left
        // out.
        foreach (GameObject go in GameObject.FindObjectsOfType<GameObject>())
        {
            string[] shown = go.GetComponents<Component>().Select(Shows).Where(what => what != null).ToArray();
            if (shown.Length > 0) output.WriteLine(go.name + ": " + string.Join(", ", shown));
        }
    }

    static string Shows(Component component)
    {
        switch (component)
        {
            case Canvas canvas: return canvas.enabled ? "shown" : "hidden";
            case Text text: return "text \"" + text.text + "\"";
            case Button button: return button.interactable ? "pressable" : "not pressable";
            // Up to two decimals: 0.5 shows "0.5", 1/3 shows "0.33".
            case Image image: return "fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            case RawImage raw_image: return "texture " + (raw_image.texture ? raw_image.texture.name : "none");
            default: return null;
        }
    }

    /// <summary>One object: its state and place, then each component with its public values.</summary>
    static void Show(GameObject go, TextWriter output)
    {
        // activeSelf is the object's own switch, so a child of an inactive parent can still read
        // "active".
        output.WriteLine(go.name + ": " + (go.activeSelf ? "active" : "inactive") + ", position " + go.transform.position
            + ", angles " + go.transform.localEulerAngles + ", scale " + go.transform.localScale);
        foreach (Component component in go.GetComponents<Component>().Where(component => !(component is Transform)))
        {
            // Only public instance fields are read, no properties; of those, only primitives,
            // strings, colours and engine objects that aren't components, so arrays, enums and
            // component references are skipped.
            var values = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(field => field.FieldType.IsPrimitive || field.FieldType == typeof(string) || field.FieldType == typeof(Color)
                    || field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)) && !field.FieldType.IsSubclassOf(typeof(Component)))
                .Select(field => field.Name + " " + Value(field.GetValue(component)));
            output.WriteLine("  " + component.GetType().Name + " " + string.Join(", ", values));
        }
    }

    static string Value(object value)
    {
        // Engine objects print by name, other values in invariant format.
        return value is UnityEngine.Object named ? named.name : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static void Prefs(TextWriter output)
    {
        if (!File.Exists(PlayerPrefs.Path)) return;
        // Ordinal sorting keeps the listing independent of the order keys were written; without
        // the file nothing prints.
        foreach (string pref in File.ReadAllLines(PlayerPrefs.Path).OrderBy(pref => pref, StringComparer.Ordinal)) output.WriteLine(pref);
    }
}
