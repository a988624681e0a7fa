// The host's part of the engine: it loads scene 0, runs 0.02 s frames and feeds the pointer and keys
// from typed commands, one a line. See README.md for the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Run(Console.In, Console.WriteLine);
    }

    /// <summary>One whole run, from scene 0 to the end of the input, quit or Application.Quit.
    /// A line equal to the one before it is not printed again.</summary>
    public static void Run(TextReader input, Action<string> print)
    {
        string last = null;
        Engine.Reset();
        // A run starts as a new process would, with no AudioManager left from another run.
        AudioManager.ins = null;
        Engine.Output = line =>
        {
            if (line != last) print(line);
            last = line;
        };
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame();
        string command;
        while (!Engine.QuitRequested && (command = input.ReadLine()) != null && command.Trim() != "quit")
            Command(command.Trim());
    }

    static void Command(string command)
    {
        if (command == "" || command.StartsWith("#")) return;
        string verb = command.Split(' ')[0];
        string name = command.Substring(verb.Length).Trim();
        GameObject target = Engine.Find(name);
        if (verb == "click" && target != null)
        {
            Vector3 p = target.transform.position;
            Engine.Pointer(new Vector3(p.x, p.y, 0f), false);
            Engine.Frame();
            Engine.Pointer(new Vector3(p.x, p.y, 0f), true);
            Engine.Frame();
        }
        else if (verb == "key" && Enum.TryParse(name, out KeyCode key))
        {
            Engine.Key(key);
            Engine.Frame();
        }
        else if (verb == "button" && target != null)
            Engine.Frame(() =>
            {
                Button button = target.GetComponent<Button>();
                if (button != null && button.enabled && target.activeInHierarchy) button.onClick.Invoke();
            });
        else if (verb == "hover" && target != null)
            Engine.Frame(() =>
            {
                foreach (IPointerEnterHandler handler in target.GetComponents<IPointerEnterHandler>())
                    handler.OnPointerEnter(new PointerEventData());
            });
        else if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0 && !Engine.QuitRequested; i--)
                Engine.Frame();
        else if (verb == "show" && target != null)
        {
            Engine.Frame();
            Engine.Output(Describe(target));
        }
        else
        {
            Engine.Output("nothing to do: " + command);
            Engine.Frame();
        }
    }

    static string Describe(GameObject go)
    {
        string line = go.name + " active=" + go.activeInHierarchy + " pos=" + go.transform.position;
        TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
        if (text != null) line += " text=\"" + text.text + "\" color=" + text.color;
        string[] children = Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild)
            .Where(child => child.gameObject.activeSelf).Select(child => child.name).ToArray();
        if (children.Length > 0) line += " children=" + string.Join(",", children);
        return line;
    }
}
