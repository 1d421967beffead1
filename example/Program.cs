// The start: plays the host's part that Unity plays for these scripts. It registers the game's two
// scenes, fills the scripts' fields as a scene file would, and runs one typed command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene building and the command reader share Host's static state: Begin must run before Do, and
/// each scene load throws away every object Build made before.
/// </summary>
public static class Program
{
    /// <summary>
    /// Switched off after each build; a name with no object in the scene is skipped, so one list
    /// serves both scenes.
    /// </summary>
    const string Hidden = "ESCMenu ShortcutsMenu GameOverCanvas menu Map3DeathLights DarkMageSpeech Text1 Text2 Text3 Text4 Text5 GameFinished GameFinishedPanel DarkMageDoorCollider Crystal1 Crystal2 Crystal3";
    /// <summary>
    /// Set to zero scale, so a later scale tween grows them from nothing.
    /// </summary>
    const string Small = "Name GameOverText RetryButton MainMenuButton GameFinishedPanel";

    public static void Main()
    {
        Begin();
        string line;
        while (!Host.Quitted && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>Registers the scenes and starts with MenuLevel.</summary>
    public static void Begin()
    {
        // Cleared so Begin can start over after a quit.
        Host.Quitted = false;
        Host.Register("MenuLevel", () => Build("MenuManager"));
        // Each entry is a script type name, optionally with @ and the object it goes on.
        Host.Register("Denemee 2", () => Build("GameManager GameManagerr ESCManager GrabedCrystal GrabedCrystalManager BebesHit MainCharacterMovement@Character TeleporterManager@Character EvilTwinMovement@EvilTwin EvilTwinHitManager@EvilTwin GameOverManager@GameOverCanvas NotebookFade@StoryCanvas"));
        SceneManager.LoadScene("MenuLevel");
    }

    // Each script sits on the named object, or on one named after the script.
    static void Build(string scripts)
    {
        // For "TeleporterManager@Character" the type is TeleporterManager and the object
        // Character; for "GameManager" both are GameManager. ToArray places every script before
        // any field is filled, so a field named after a script's object finds that script instead
        // of adding a new copy.
        var placed = scripts.Split(' ').Select(s => Obj(s.Split('@').Last()).AddComponent(typeof(GameManager).Assembly.GetType(s.Split('@')[0]))).ToArray();
        foreach (var script in placed) Fill(script);
        // Runs after Fill, so objects first made for a field are hidden, scaled or tagged as well.
        Each(Hidden, o => o.SetActive(false));
        Each(Small, o => o.transform.localScale = Vector3.zero);
        Each("Panel StoryCanvas", o => o.AddComponent(typeof(CanvasGroup)));
        Each("StoryCanvas", o => o.GetComponent<CanvasGroup>().alpha = 0);
        // KeyCrystal2 gets the tag Crystal2, from the last character of its name.
        Each("KeyCrystal1 KeyCrystal2 KeyCrystal3", o => o.tag = "Crystal" + o.name[^1]);
        Each("Map3DeathLights", o => o.tag = "Deathlights");
    }

    static void Each(string names, Action<GameObject> set)
    {
        foreach (var name in names.Split(' ')) if (Host.Find(name) is GameObject o) set(o);
    }

    // Each serialized field of an object or component type gets the object named after the field.
    static void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Only public or SerializeField fields whose type derives from UnityEngine.Object are
            // filled.
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) continue;
            var obj = field.Name is "rb" or "animator" ? script.gameObject : Obj(field.Name == "TwinCharacter" ? "EvilTwin" : field.Name);
            // A GameObject field takes the object itself; any other takes its first component of
            // that type, added if there is none. An Animator field named eyeAnimator thus gives an
            // object eyeAnimator with an Animator, and its log lines start with that name.
            field.SetValue(script, field.FieldType == typeof(GameObject) ? obj : obj.GetComponent(field.FieldType) ?? obj.AddComponent(field.FieldType));
        }
    }

    static GameObject Obj(string name) => Host.Find(name) ?? new GameObject(name, typeof(RectTransform));

    /// <summary>Runs one command: press, hold, wait, click, touch or show.</summary>
    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "press":
                    // The first frame sees the key down and held, then releases it as 0.02 − 0.02
                    // falls under the margin; the second frame sees it up.
                    Host.Hold(Enum.Parse<KeyCode>(w[1]), Host.Frame);
                    Host.Run(2 * Host.Frame);
                    return;
                case "hold":
                    // Only puts the key down; no frame runs until a wait or a press.
                    Host.Hold(Enum.Parse<KeyCode>(w[1]), float.Parse(w[2], CultureInfo.InvariantCulture));
                    return;
                case "wait":
                    // Runs Math.Round(seconds / 0.02) frames, so wait 1 is 50 frames.
                    Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                    return;
                case "click":
                    if (!Button.Click(w[1])) Console.WriteLine("no handler " + w[1]);
                    return;
                case "touch":
                    // A missing object is made and tagged with its own name, so scripts that
                    // compare tags see it.
                    Host.Touch(Trigger(w[1]), Trigger(w[2]));
                    return;
                case "show":
                    var o = Host.Find(w[1]);
                    if (o == null) Console.WriteLine("no object " + w[1]);
                    else Console.WriteLine($"{o.name}: {(o.activeSelf ? "shown" : "hidden")}, position {o.transform.position}, local position {o.transform.localPosition}, scale {o.transform.localScale}"
                        + (o.GetComponent<CanvasGroup>() is CanvasGroup g ? FormattableString.Invariant($", alpha {g.alpha:0.00}") : ""));
                    return;
            }
            Console.WriteLine("unknown command: " + line);
        }
        catch (Exception e) when (e is ArgumentException or FormatException or IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static GameObject Trigger(string name) => Host.Find(name) ?? new GameObject(name) { tag = name };
}
