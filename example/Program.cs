// The host: does the engine's part for the game's scripts. It registers the scenes, loads the main
// menu, steps the frame loop at 30 frames a second and reads the player's input, one command a
// line, from standard input. After the start and after each command it prints what changed on
// screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        var host = new Host();
        Console.Write(host.Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            try { Console.Write(host.Execute(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }
}

public class Host
{
    Dictionary<GameObject, (bool active, string text)> shown = new Dictionary<GameObject, (bool, string)>();
    string loaded;

    /// <summary>Registers the scenes and opens the main menu; answers what the screen shows.</summary>
    public string Start()
    {
        Scenes.Register();
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;
        SceneManager.LoadScene("MainMenu");
        return Settle(0);
    }

    /// <summary>Runs one command of the player's and answers what changed on screen.</summary>
    public string Execute(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click": Click(rest); break;
            case "set": Set(rest); break;
            case "enter": Touch(rest, "OnTriggerEnter", true); break;
            case "exit": Touch(rest, "OnTriggerExit", false); break;
            case "hit": Touch(rest, "OnCollisionEnter", false); break;
            case "wait": return Settle(float.Parse(rest, CultureInfo.InvariantCulture));
            default: throw new ArgumentException("unknown command '" + words[0] + "' (click, set, enter, exit, hit, wait)");
        }
        return Settle(0);
    }

    static GameObject Named(string name) =>
        Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy) ?? throw new ArgumentException("no active object named '" + name + "'");

    // A button: the public method of the open scene's active component of that type.
    void Click(string rest)
    {
        var parts = rest.Split(' ', 2);
        var names = parts[0].Split('.');
        var component = Engine.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<MonoBehaviour>())
            .LastOrDefault(c => c.GetType().Name == names[0]) ?? throw new ArgumentException("no active " + names[0]);
        var method = component.GetType().GetMethod(names[1]) ?? throw new ArgumentException("no public method " + parts[0]);
        var arguments = method.GetParameters().Select(p => p.ParameterType.IsEnum
            ? Enum.Parse(p.ParameterType, parts[1])
            : Convert.ChangeType(parts[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try { method.Invoke(component, arguments); }
        catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
    }

    // Moves a slider, or picks a dropdown option by its index or its caption.
    void Set(string rest)
    {
        var parts = rest.Split(' ', 2);
        var target = Named(parts[0]);
        if (target.GetComponent<Dropdown>() is Dropdown dropdown)
        {
            int index = dropdown.options.FindIndex(o => o.text == parts[1]);
            dropdown.value = index >= 0 ? index : int.Parse(parts[1]);
        }
        else target.GetComponent<Slider>().value = float.Parse(parts[1], CultureInfo.InvariantCulture);
    }

    // The player walks into or out of a trigger, or bumps into an object; both sides hear it.
    void Touch(string name, string message, bool walkThere)
    {
        var target = Named(name);
        var player = UnityEngine.Object.FindObjectOfType<PlayerSystem>().gameObject;
        if (message == "OnCollisionEnter")
        {
            Engine.Send(player, message, new Collision(target));
            Engine.Send(target, message, new Collision(player));
            return;
        }
        var collider = target.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
        if (walkThere)
        {
            if (collider == null) throw new ArgumentException(name + " has no collider");
            player.transform.position = target.transform.position;
        }
        Engine.Send(player, message, collider);
        Engine.Send(target, message, player.GetComponent<Collider>());
    }

    // Lets the game time pass frame by frame (at least one frame, and until a scene load is done),
    // then tells what changed on screen.
    string Settle(float seconds)
    {
        int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
        for (int i = 0; i < frames || (Engine.LoadPending && i < frames + 10); i++) Engine.Step();
        return Changes();
    }

    string Changes()
    {
        var output = new StringBuilder();
        if (loaded != null) output.AppendLine("[scene " + loaded + "]");
        loaded = null;
        var now = Engine.Objects.ToDictionary(g => g, g => (g.activeSelf, g.GetComponent<Text>()?.text));
        foreach (var (go, (active, text)) in now)
        {
            bool known = shown.TryGetValue(go, out var before);
            if (text != null && (known ? text != before.text : text.Length > 0)) output.AppendLine(go.name + ": " + text);
            if (known && active != before.active) output.AppendLine((active ? "shown: " : "hidden: ") + go.name);
        }
        shown = now;
        return output.ToString();
    }
}
