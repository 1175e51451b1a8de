using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the game and reads typed input, one command a line:
///   show                 prints the screen (the active widgets and their state)
///   click PATH           clicks the object at PATH (as GameObject.Find takes it; a step NAME#N is the Nth of that name)
///   type PATH TEXT       types TEXT into the input at PATH
///   key NAME             presses a key (e.g. Escape)
///   flick DX DY          a throw in battle: up is forward, the length is the power (up to 100)
///   wait [FRAMES]        runs frames (default 30)
///   quit
/// Every command is followed by a second of frames, so that the server's replies come in.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.Boot();
        Settle(30);
        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (!Run(words))
            {
                break;
            }
        }
        return 0;
    }

    private static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "quit":
                return false;
            case "show":
                Console.WriteLine(NGUICamera.ShowScreen());
                return true;
            case "click":
                if (words.Length < 2 || !NGUICamera.Click(Find(words[1])))
                {
                    Console.WriteLine("nothing to click there");
                }
                break;
            case "type":
                GameObject field = words.Length < 3 ? null : Find(words[1]);
                NGUIInput input = field == null ? null : field.GetComponent<NGUIInput>();
                if (input == null)
                {
                    Console.WriteLine("no input there");
                }
                else
                {
                    input.text = words[2];
                }
                break;
            case "key":
                KeyCode key;
                if (words.Length < 2 || !Enum.TryParse(words[1], true, out key))
                {
                    Console.WriteLine("no such key");
                }
                else
                {
                    EngineLoop.PressKey(key);
                }
                break;
            case "flick":
                float dx, dy;
                if (words.Length < 3 || !float.TryParse(words[1], out dx) || !float.TryParse(words[2].Split(' ')[0], out dy))
                {
                    Console.WriteLine("flick DX DY");
                    return true;
                }
                EngineLoop.SetMousePosition(Vector3.zero);
                EngineLoop.SetMouseButton(0, true);
                EngineLoop.RunFrame();
                EngineLoop.SetMousePosition(new Vector3(dx, dy, 0));
                EngineLoop.SetMouseButton(0, false);
                break;
            case "wait":
                int frames;
                Settle(words.Length > 1 && int.TryParse(words[1], out frames) ? frames : 30);
                return true;
            default:
                Console.WriteLine("commands: show, click PATH, type PATH TEXT, key NAME, flick DX DY, wait [FRAMES], quit");
                return true;
        }
        Settle(30);
        return true;
    }

    /// <summary>
    /// The object at path once it is ready: while it is missing (a slow server's reply may bring it), or a script
    /// on it or above it has yet to Start (which is where click handlers are attached), frames run as in Settle,
    /// for at most 300.
    /// </summary>
    private static GameObject Find(string path)
    {
        GameObject found = Lookup(path);
        for (int i = 0; (found == null || EngineLoop.Starting(found)) && i < 300 && !EngineLoop.QuitRequested; i++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(10);
            found = Lookup(path);
        }
        return found;
    }

    /// <summary>
    /// The active object at path as GameObject.Find takes it, where a step "name#N" is the Nth (from 1) active
    /// child of that name, for rows that share one (as `show` lists them, in order).
    /// </summary>
    private static GameObject Lookup(string path)
    {
        if (!path.Contains('#'))
        {
            return GameObject.Find(path);
        }
        Transform at = null;
        foreach (string step in path.Trim('/').Split('/'))
        {
            string[] parts = step.Split('#');
            int nth = parts.Length > 1 && int.TryParse(parts[1], out nth) ? nth : 1;
            Transform next = null;
            foreach (Transform child in at == null ? Array.ConvertAll(EngineLoop.RootObjects(), go => go.transform) : (System.Collections.IEnumerable)at)
            {
                if (child.name == parts[0] && child.gameObject.activeInHierarchy && --nth == 0)
                {
                    next = child;
                    break;
                }
            }
            if (next == null)
            {
                return null;
            }
            at = next;
        }
        return at.gameObject;
    }

    /// <summary>
    /// Runs frames, a little apart in real time so that network replies arrive between them; then, as a
    /// player would, goes on while the game shows that it waits for the server (at most 10 s).
    /// </summary>
    public static void Settle(int frames)
    {
        for (int i = 0; i < frames && !EngineLoop.QuitRequested; i++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(10);
        }
        System.Diagnostics.Stopwatch waited = System.Diagnostics.Stopwatch.StartNew();
        while (GameObject.Find("UIRoot/Wait_Dlg") != null && waited.ElapsedMilliseconds < 10000 && !EngineLoop.QuitRequested)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(10);
        }
    }
}
