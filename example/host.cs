// The example: a short console program that plays the part of Unity's player and of the game's scenes,
// which are not here. It lays out the build settings, builds each scene from the scripts' public fields,
// and turns typed commands into button clicks, key presses, collisions and frames, printing the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class host
{
    /// <summary>A fixed frame rate: 32 frames a second.</summary>
    public const float frame = 1f / 32;
    static readonly string[] hidden = { "quitdialog", "mainbg", "level", "carselecbtns", "cam2", "loadingscreen", "pausepanel", "NoVideo",
        "lvlcom1", "lvlfail", "rpbs", "pickup", "vegochamp", "pickup4x4", "nissan", "buttons" };

    public static void Main()
    {
        start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) run(line);
    }

    public static void start()
    {
        Engine.Start(new[] { null, "mainmenu", "level1", "level2", "level3", "level4", "level5", "level6" }, build, 1);
        run("wait 0");
    }

    /// <summary>
    /// A button (a public method of a script in the scene), key KEY, hit TAG or wait SECONDS; then the
    /// frames run and the screen is printed.
    /// </summary>
    public static void run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.FirstOrDefault(), arg = words.Length == 2 ? words[1] : null;
        GameObject car = Engine.objects.Find(o => o.name == "car");
        KeyCode key;
        float seconds = 0;
        var button = Engine.objects.SelectMany(o => o.components.OfType<MonoBehaviour>())
            .Select(b => (script: b, method: b.GetType().GetMethod(name ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
            .FirstOrDefault(b => b.method != null);

        if (name == "key" && Enum.TryParse(arg, out key)) Engine.keys.Add(key);
        else if (name == "hit" && arg != null && car != null)
            Engine.Hit(car, Engine.objects.Find(o => o.tag == arg && o.activeSelf) ?? new GameObject(arg) { tag = arg });
        else if (name == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { }
        else if (words.Length == 1 && button.method != null) button.method.Invoke(button.script, null);
        else
        {
            Console.WriteLine("no such command or button here: " + line);
            return;
        }
        for (int i = Math.Max(1, (int)Math.Round(seconds / frame)); i > 0; i--) Engine.Frame(frame);
        screen();
    }

    static void screen()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " " + Engine.scenes[Application.loadedLevel]);
        Console.WriteLine("shown: " + string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
        foreach (Text t in Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null)) Console.WriteLine(t.name + ": " + t.text);
        foreach (Transform t in Engine.objects.Select(o => o.transform).Where(t => !t.position.Equals(new Vector3())))
            Console.WriteLine(t.name + " at " + t.position + " facing " + t.forward);
        Console.WriteLine("volume " + AudioListener.volume + ", timeScale " + Time.timeScale);
    }

    /// <summary>
    /// The menu holds mainmenu, rotcam on the circling camera and camrot on the car screen; a level holds
    /// gameplan on the car, setactive, and mainmenu on a hidden object for the level's buttons.
    /// </summary>
    static void build(int scene)
    {
        if (scene == 1)
        {
            add("mainmenu", typeof(mainmenu));
            add("livecam", typeof(rotcam)).transform.position = new Vector3(0, 2, -10);
            add("carselecbtns", typeof(camrot));
        }
        else
        {
            add("car", typeof(gameplan));
            add("setactive", typeof(setactive));
            add("buttons", typeof(mainmenu));
        }
        foreach (GameObject o in Engine.objects) o.SetActive(!hidden.Contains(o.name));
    }

    /// <summary>Puts the script on the object of that name and fills each public field with the object of the field's name.</summary>
    static GameObject add(string name, Type script)
    {
        GameObject o = find(name);
        Component b = o.AddComponent(script);
        foreach (FieldInfo f in script.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
        {
            GameObject v = find(f.Name);
            f.SetValue(b, f.FieldType == typeof(GameObject) ? v : v.GetComponent(f.FieldType) ?? v.AddComponent(f.FieldType));
        }
        return o;
    }

    static GameObject find(string name)
    {
        return Engine.objects.Find(o => o.name == name) ?? new GameObject(name) { tag = name };
    }
}
