/*
 * Drives the game through its Host so tests can play it by text commands. Each Game sets
 * PLAYERPREFS_FILE to its own save file, calls the static Engine.Reset, starts the host and keeps
 * what the host returns in Output. Test parallelization is off because these are process-wide. Do,
 * Play and Interact send commands, and Obj, Text and Shown read the scene back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the host starts it, on a save file of its own.</summary>
public class Game
{
    public readonly Host Host = new Host();
    public readonly string SaveFile;

    public Game(string saveFile = null)
    {
        // A null saveFile gets a new temp path with a GUID. Passing an earlier game's SaveFile
        // starts again on that save, as a later launch would.
        SaveFile = saveFile ?? Path.Combine(Path.GetTempPath(), "heist-test-" + Guid.NewGuid() + ".json");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", SaveFile);
        Engine.Reset();
        Output = Host.Start();
    }

    public string Output;

    /// <summary>Runs the commands; answers what the last one changed.</summary>
    public string Do(params string[] commands)
    {
        // Each command overwrites Output, so asserts see only the last command's answer.
        foreach (var command in commands) Output = Host.Execute(command);
        return Output;
    }

    /// <summary>
    /// When several objects match, the last one found is used. Obj does the same with names.
    /// </summary>
    public CoreScript Core => UnityEngine.Object.FindObjectsOfType<CoreScript>().Last();
    public SaveSystem Save => new SaveSystem();
    public PlayerSystem Player => UnityEngine.Object.FindObjectOfType<PlayerSystem>();
    public GameObject Obj(string name) => Engine.Objects.Last(g => g.name == name);
    public string Text(string name) => Obj(name).GetComponent<Text>().text;
    /// <summary>
    /// True if any object with the name is active, so an inactive duplicate does not hide an active
    /// one.
    /// </summary>
    public bool Shown(string name) => Engine.Objects.Any(g => g.name == name && g.activeInHierarchy);

    public void Play(string scene, bool continued = true)
    {
        // With continued false the game stays on the level intro.
        Do("click CoreScript.ChangeLevel " + scene);
        if (continued) Do("click UISystem.ContinueGameBtn_Click");
    }

    public void Interact(string trigger) => Do("enter " + trigger, "click PlayerSystem.Interaction_Do");
}
