// The start: it does the engine's part. It registers the builders of the two scenes, runs the frames
// and takes typed commands, and after each one prints what a player would see change.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scenes.register();
        SceneManager.LoadScene("StartMenu");
        // The snapshot is taken before any scene exists, so the first report lists the whole menu.
        // The first frame has no objects and ends by building and waking StartMenu; the second
        // runs each Start and then each Update.
        Dictionary<object, string> before = look();
        Engine.Frame();
        Engine.Frame();
        report(before);
        string line;
        // Application.Quit sets Engine.quit, which is checked only between commands.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            before = look();
            try
            {
                execute(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
            report(before);
        }
    }

    // Runs one command, then frames: a key is down in the first and up in the second.
    public static void execute(string line)
    {
        // At most three words are kept, so typed text may hold spaces, and the resize pads missing
        // words with null. "type InputNickName Big Eater" keeps "Big Eater" whole, and an empty
        // line becomes three nulls, which fall to the default case.
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        Array.Resize(ref words, 3);
        switch (words[0])
        {
            case "click":
                find<Button>(words[1]).onClick.Invoke();
                break;
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "type":
                find<InputField>(words[1]).text = words[2] ?? "";
                break;
            case "wait":
                // With the fixed step of 0.02 seconds, wait 1.5 runs 75 frames. This case returns
                // before the two closing frames.
                for (int i = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); i > 0; i--)
                    Engine.Frame();
                return;
            case "send":
                find<Transform>(words[1]).gameObject.SendMessage(words[2]);
                break;
            default:
                throw new ArgumentException("commands: click NAME, key NAME, type NAME TEXT, wait SECONDS, send NAME METHOD");
        }
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Only active objects are searched, parents before children, so a button inside a hidden panel
    /// is reported as not shown.
    /// </summary>
    public static T find<T>(string name)
    {
        foreach (GameObject go in Engine.active(Engine.roots))
        {
            if (go.name == name && go.GetComponent<T>() != null)
                return go.GetComponent<T>();
        }
        throw new ArgumentException("no " + typeof(T).Name + " named " + name + " is shown");
    }

    static string path(Transform t)
    {
        return (t.parent == null ? "" : path(t.parent) + "/") + t.gameObject.name;
    }

    static Dictionary<object, string> look()
    {
        // Objects are keyed by themselves with their path, and each watched component by itself
        // with the text a player would read, so report can tell exactly which one changed.
        Dictionary<object, string> seen = new Dictionary<object, string>();
        foreach (GameObject go in Engine.active(Engine.roots))
        {
            string p = seen[go] = path(go.transform);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            InputField input = go.GetComponent<InputField>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (text != null)
                seen[text] = p + ": " + text.text;
            if (image != null)
                seen[image] = p + ": width " + image.rectTransform.sizeDelta.x.ToString("0.#") + " at " + image.rectTransform.anchoredPosition.x + "," + image.rectTransform.anchoredPosition.y + ", " + image.color;
            if (input != null)
                seen[input] = p + ": " + input.text;
            if (sprite != null)
                seen[sprite] = p + ": " + sprite.sprite.name;
            if (go.GetComponent<Body>() != null)
                seen[go.transform] = p + ": width " + go.transform.localScale.x.ToString("0.##");
        }
        return seen;
    }

    // Objects are named where they appear or go, not each of their children.
    static void report(Dictionary<object, string> before)
    {
        Dictionary<object, string> after = look();
        // An object counts as hidden when it was seen before and is not active now, which covers
        // SetActive(false), Destroy and a scene load.
        foreach (KeyValuePair<object, string> pair in before)
        {
            if (pair.Key is GameObject && !after.ContainsKey(pair.Key) && top(pair.Key, after))
                Console.WriteLine(pair.Value + " hidden");
        }
        foreach (KeyValuePair<object, string> pair in after)
        {
            // A component key is never a GameObject, so top lets every changed component through
            // and applies the parent check to objects only.
            if ((!before.TryGetValue(pair.Key, out string old) || old != pair.Value) && top(pair.Key, before))
                Console.WriteLine(pair.Key is GameObject ? pair.Value + " shown" : pair.Value);
        }
    }

    static bool top(object key, Dictionary<object, string> seen)
    {
        Transform parent = (key as GameObject)?.transform.parent;
        return parent == null || seen.ContainsKey(parent.gameObject);
    }
}
