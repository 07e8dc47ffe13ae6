// The example player: it does the engine's part for the scripts of src/ on the engine stand-in of
// stubs/. It loads scene 0, plays the frames and reads the player's input as typed commands.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
    static readonly Type[] componentTypes = new[] { typeof(UIManager), typeof(Slider) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => typeof(Component).IsAssignableFrom(t)).ToArray();
    readonly TextWriter output;

    /// <summary>A new start: the scene is cleared, scene 0 is loaded and its first frame played.</summary>
    public Player(TextWriter output = null)
    {
        this.output = output ?? Console.Out;
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public static void Main()
    {
        Player player = new Player();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            player.Execute(line);
        }
        PlayerPrefs.Save();
    }

    public void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Execute(line);
        }
    }

    /// <summary>The scene object of that name, an active one first.</summary>
    public static GameObject Find(string name) =>
        Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();

    /// <summary>One command, then one frame (wait plays its own frames).</summary>
    public void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(Number(w[1]) / 0.02); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                    return;
                case "slider": Object(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
                case "axis": Input.SetAxis(w[1], Number(w[2])); break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
                case "key": Input.PressKey(Enum.TryParse(w[1], out KeyCode key) ? key : throw new CommandException("unknown key: " + w[1])); break;
                case "touch": Input.SetTouch(TouchPhase.Began, new Vector2(Number(w[1]), Number(w[2]))); break;
                case "drag": Input.SetTouch(TouchPhase.Moved, new Vector2(Number(w[1]), Number(w[2]))); break;
                case "lift": Input.SetTouch(TouchPhase.Ended, Input.touchCount > 0 ? Input.GetTouch(0).position : new Vector2()); break;
                case "enter":
                case "exit": Engine.Trigger(Object(w[1]), Object(w[2]), w[0] == "enter"); break;
                case "show": Show(w.Length > 1 ? Object(string.Join(" ", w.Skip(1))) : null); break;
                case "prefs":
                    foreach (var p in PlayerPrefs.All) output.WriteLine(p.Key + " = " + Format(p.Value));
                    break;
                default: Call(w[0], w.Length > 1 ? string.Join(" ", w.Skip(1)) : null); break;
            }
        }
        catch (CommandException e)
        {
            output.WriteLine(e.Message);
            return;
        }
        catch (TargetInvocationException e)
        {
            Engine.LogException(e.InnerException);
        }
        Engine.Frame();
    }

    class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : throw new CommandException("not a number: " + text);

    static GameObject Object(string name) => Find(name) ?? throw new CommandException("unknown object: " + name);

    /// <summary>[object/]Type.Method [arg]: a UI event, on the named object or the scene's active component of that type.</summary>
    static void Call(string target, string arg)
    {
        int slash = target.IndexOf('/'), dot = target.LastIndexOf('.');
        if (dot < 0) throw new CommandException("unknown command: " + target);
        string typeName = target.Substring(slash + 1, dot - slash - 1), methodName = target.Substring(dot + 1);
        Type type = componentTypes.FirstOrDefault(t => t.Name == typeName) ?? throw new CommandException("unknown type: " + typeName);
        Component component = slash >= 0
            ? Object(target.Substring(0, slash)).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType)
            : Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
        if (component == null) throw new CommandException("no " + (slash >= 0 ? "" : "active ") + typeName + " found");
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new CommandException("unknown method: " + typeName + "." + methodName);
        object[] args = arg == null ? new object[0]
            : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        method.Invoke(component, args);
    }

    /// <summary>The object's state and its components' public fields and properties; without an object, the root objects.</summary>
    void Show(GameObject go)
    {
        if (go == null)
        {
            output.WriteLine(string.Join(", ", Engine.Objects.Where(o => o.transform.parent == null).Select(o => o.name)));
            return;
        }
        Transform t = go.transform;
        output.WriteLine($"{go.name} active={go.activeSelf} inHierarchy={go.activeInHierarchy} tag={go.tag} position={t.position} rotation={t.eulerAngles} scale={t.localScale}");
        if (t.childCount > 0)
            output.WriteLine($"  children ({t.childCount}): " + string.Join(", ", Enumerable.Range(0, Math.Min(t.childCount, 12)).Select(i => t.GetChild(i).name)) + (t.childCount > 12 ? ", ..." : ""));
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(m => m.DeclaringType.IsSubclassOf(typeof(Component)) && m.Name != "material")
                .Select(m => m is FieldInfo f && (f.IsPublic || f.IsDefined(typeof(SerializeField))) ? (m.Name, f.GetValue(c))
                    : m is PropertyInfo p && p.GetGetMethod() != null && p.GetIndexParameters().Length == 0 ? (m.Name, p.GetValue(c)) : (null, null))
                .Where(m => m.Item1 != null);
            output.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", members.Select(m => m.Item1 + "=" + Format(m.Item2))));
        }
    }

    static string Format(object value) => value switch
    {
        null => "null",
        Material m => $"Material(shader {Format(m.shader)}, texture {Format(m.mainTexture)}{string.Concat(m.floats.Select(p => $", {p.Key} {Format(p.Value)}"))})",
        UnityEngine.Object o => o ? o.name : "null",
        string s => s,
        float f => f.ToString("0.###", CultureInfo.InvariantCulture),
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
