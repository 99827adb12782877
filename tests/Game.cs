using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scenes that the start builds with a player's commands.
public static class Game
{
    public static void load(string scene)
    {
        Scenes.register();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Engine.quit = false;
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static void play()
    {
        load("StartMenu");
        run("click Start");
    }

    public static void run(params string[] lines)
    {
        foreach (string line in lines)
            Program.execute(line);
    }

    public static T find<T>(string name)
    {
        return Program.find<T>(name);
    }

    public static bool shown(string name)
    {
        return Engine.active(Engine.roots).Any(go => go.name == name);
    }

    // What the animators and sounds said meanwhile.
    public static string said(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    // The mouth is moved out of the food's way, so nothing is eaten.
    public static void starve()
    {
        find<Mouth>("Mouth").transform.position = new Vector3(0, 1000, 0);
    }

    public static void change(int kg)
    {
        int[] row = new int[8];
        row[7] = kg;
        find<HpBar>("HpBar").OnHpChange(row);
    }

    public static XElement[] resource(string name, string element)
    {
        return XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".xml")).Root.Elements(element).ToArray();
    }
}
