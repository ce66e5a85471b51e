/*
 * Turns one typed line into an action on the running scene. Run wraps Do, which splits the line
 * into words and chooses an action from the first word; most actions call Engine. Names in a
 * command go through Resolve, which finds an object by name or reads a script's member by
 * reflection. Find, Click and Show build on Resolve, and FindComponent takes the first matching
 * component in Engine.Objects order. A bad line ends in an exception, and Run prints it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using CinemaDirector;
using MalbersAnimations;
using MalbersAnimations.HAP;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>A player's typed commands, carried out on the running scene.</summary>
public static class Commands
{
    /// <summary>
    /// One frame of game time, 1/60 s. The wait command counts its steps in frames of this size.
    /// </summary>
    public const float Frame = 1f / 60;
    /// <summary>
    /// Lets Resolve read private members as well as public ones, whether static or per instance.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public const string Help =
        "commands: click SCRIPT METHOD [NUMBER] | key KEY | wait SECONDS | enter OBJECT OTHER | exit OBJECT OTHER | " +
        "hit OBJECT OTHER | move OBJECT X Y Z | background on|off | show OBJECT | prefs";

    /// <summary>Carries out one line; a mistake or a script's error is written and the game goes on.</summary>
    public static void Run(string line)
    {
        // The caught types are the ones that parsing and reflection below throw for a bad line. An
        // IndexOutOfRangeException means a word was missing, so the command list is printed
        // instead. Other exception types are not caught here.
        try
        {
            Do(line);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is TargetParameterCountException)
        {
            Console.WriteLine(e is IndexOutOfRangeException ? Help : e.Message);
        }
        catch (TargetInvocationException e)
        {
            // Invoke and property reads wrap an error thrown inside a script in
            // TargetInvocationException, and the inner exception is the script's own error.
            Console.WriteLine("error in a script: " + e.InnerException);
        }
        Debug.Flush();
    }

    public static void Do(string line)
    {
        // Runs of spaces give no empty words, so a blank line gives an empty array, and
        // FirstOrDefault returns null.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case null:
                break;
            case "click":
                // Each word after the method name becomes a boxed int, so "click MainMenuScript
                // Play 3" calls Play(3). A non-integer throws FormatException, and a wrong count
                // throws TargetParameterCountException.
                Click(word[1], word[2], word.Skip(3).Select(n => (object)int.Parse(n)).ToArray());
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(word[1], true));
                break;
            case "wait":
                // Seconds become whole frames: 0.5 / (1/60) = 30 steps. Zero or negative values
                // step nothing, and the loop stops once the game quits.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Frame); frames > 0 && !Engine.Quit; frames--)
                    Engine.Step(Frame);
                break;
            case "enter":
                Engine.Enter(Find(word[1]), Find(word[2]));
                break;
            case "exit":
                Engine.Exit(Find(word[1]), Find(word[2]));
                break;
            case "hit":
                Engine.Hit(Find(word[1]), Find(word[2]));
                break;
            case "move":
                Find(word[1]).transform.position = new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]));
                break;
            case "background":
                // Any word other than on or off throws before Broadcast is reached.
                Engine.Broadcast("OnApplicationPause", word[1] == "on" ? true : word[1] == "off" ? false : throw new ArgumentException("background on or off"));
                break;
            case "show":
                Show(word[1]);
                break;
            case "prefs":
                foreach (var saved in PlayerPrefs.All)
                    Console.WriteLine(saved.Key + " = " + saved.Value);
                break;
            default:
                throw new ArgumentException("unknown command: " + word[0] + "\n" + Help);
        }
    }

    /// <summary>A UI button: calls the public method, with its number, on the scene's script of that type.</summary>
    static void Click(string script, string method, object[] number)
    {
        Type type = FindType(script);
        Component target = FindComponent(type) ?? throw new ArgumentException("no " + script + " in this scene");
        // Only public instance methods count, found by their exact name.
        MethodInfo call = type.GetMethod(method, BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException(script + " has no button " + method);
        call.Invoke(target, number);
    }

    /// <summary>An object by name, or SCRIPT.FIELD for what a script of the scene holds, or TYPE.MEMBER for the engine's values.</summary>
    public static object Resolve(string path)
    {
        // Only the first dot splits the path, so for A.B.C the type is A and the member looked up
        // is B.C.
        int dot = path.IndexOf('.');
        if (dot < 0)
            return Engine.Objects.FirstOrDefault(o => o.name == path) ?? throw new ArgumentException("no object " + path);
        Type type = FindType(path.Substring(0, dot));
        MemberInfo member = type.GetMember(path.Substring(dot + 1), Members).FirstOrDefault() ?? throw new ArgumentException("no " + path);
        // A static member needs no instance, so owner is null. Otherwise the value comes from the
        // first component of that type in the scene.
        object owner = member is FieldInfo f && f.IsStatic || member is PropertyInfo p && p.GetMethod.IsStatic ? null
            : FindComponent(type) ?? throw new ArgumentException("no " + type.Name + " in this scene");
        return member is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
    }

    public static GameObject Find(string path) => ObjectOf(Resolve(path)) ?? throw new ArgumentException(path + " is not an object");

    static GameObject ObjectOf(object value) => value as GameObject ?? (value as Component)?.gameObject;

    /// <summary>
    /// Looks only in the assembly that holds Engine, and takes the first public type whose short
    /// name matches exactly.
    /// </summary>
    static Type FindType(string name) =>
        typeof(Engine).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && t.IsPublic) ?? throw new ArgumentException("no script " + name);

    static Component FindComponent(Type type) =>
        Engine.Objects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);

    /// <summary>Writes what a player would see of it, and the textures drawn in the last frame.</summary>
    static void Show(string path)
    {
        object value = Resolve(path);
        GameObject go = ObjectOf(value);
        if (go != null)
        {
            Console.WriteLine(go.name + (go.activeInHierarchy ? ": shown" : ": hidden"));
            // Components for which Describe gives null, such as an untouched Transform, are left
            // out.
            foreach (string seen in go.GetComponents<Component>().Select(Describe).Where(seen => seen != null))
                Console.WriteLine("  " + seen);
        }
        else if (value is Material material)
            Console.WriteLine(path + ": texture " + ((object)material.mainTexture ?? "none"));
        else if (value is IEnumerable list && !(value is string))
            Console.WriteLine(path + ": " + string.Join(", ", list.Cast<object>()));
        else
            Console.WriteLine(path + ": " + (value ?? "none"));
        // This list is printed after every show, whatever the path named; the numbers are rounded
        // to whole units.
        foreach (var (rect, texture) in Engine.Drawn)
            Console.WriteLine($"  drawn: {texture} at x {rect.x:0}, y {rect.y:0}, {rect.width:0} x {rect.height:0}");
    }

    /// <summary>
    /// Arms are tried from the top, so a component matching several types gets the first arm that
    /// fits. A Transform at the origin whose w is 1, which for a unit rotation means no turn, gives
    /// null.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Transform t => t.position.magnitude == 0 && t.rotation.w == 1 ? null : $"at {t.position}, {t.rotation}",
        Text t => $"text \"{t.text}\"",
        Image i => $"image {(i.enabled ? "on" : "off")}, fill {i.fillAmount:0.###}",
        Animator a => "animator " + string.Join(", ", a.bools.Select(b => b.Key + (b.Value ? " on" : " off")).DefaultIfEmpty("idle")) + (a.enabled ? "" : " (off)"),
        Animation a => "animation " + (a.isPlaying ? "playing" : "stopped"),
        AudioSource s => "sound " + (s.isPlaying ? "playing " + s.clip : "stopped") + (s.oneShots > 0 ? $", played {s.lastOneShot} ({s.oneShots} in all)" : ""),
        NavMeshAgent n => $"agent speed {n.speed:0.##}, going to {n.destination}",
        Collider col => "collider " + (col.enabled ? "on" : "off"),
        Cutscene s => "cutscene " + (s.Playing ? "playing" : "not started"),
        Rider3rdPerson r => "rider " + (r.Mounted ? "mounted" : "not mounted"),
        AdsManager a => "ads asked for: " + string.Join(", ", a.Asked.DefaultIfEmpty("none")),
        Animal a => $"ground speed {a.groundSpeed}",
        _ => c.GetType().Name
    };
}
