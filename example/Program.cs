using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the scenes, runs frames of 1/60 s and passes on the player's input,
/// read as commands from standard input, one a line.
/// </summary>
public static class Host
{
    const float Step = 1 / 60f;
    static bool quit;

    public static void Main()
    {
        Boot("playerprefs.txt");
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Run(line);
        PlayerPrefs.Save();
        Debug.Flush();
    }

    /// <summary>Starts the engine afresh with the menu loaded; progress is kept in the named file, or in memory when none.</summary>
    public static void Boot(string prefsFile)
    {
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        SceneManager.sceneLoaded += Scenes.Build;
        Application.quitting += () => quit = true;
        quit = false;
        SceneManager.LoadScene(0);
        Engine.Frame(Step);
        Engine.Frame(Step);
    }

    /// <summary>Runs one command; each but wait and show is followed by one frame.</summary>
    public static void Run(string line)
    {
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Debug.Flush();
        Debug.Log("> " + string.Join(" ", words));
        try
        {
            switch (words[0])
            {
                case "call": Call(words[1], words.Length > 2 ? words[2] : null); break;
                case "click":
                    var button = GameObject.Find(words[1])?.GetComponent<Button>();
                    if (button == null) Debug.Log("No button " + words[1]);
                    else if (button.interactable) button.onClick.Invoke();
                    break;
                case "key": Engine.ReleaseKey(Enum.Parse<KeyCode>(words[1])); break;
                case "gui":
                    var drawn = GUI.drawn.LastOrDefault(d => d.kind == "button" && d.style == words[1]);
                    if (drawn.kind == null) Debug.Log("No GUI button " + words[1]);
                    else Engine.Click(drawn.rect.center);
                    break;
                case "wait":
                    for (float t = float.Parse(words[1], CultureInfo.InvariantCulture); t > Step / 2; t -= Step) Engine.Frame(Step);
                    return;
                case "show": Show(); return;
                default: Debug.Log("Unknown command " + words[0]); return;
            }
        }
        catch (Exception e) { Debug.LogError((e.InnerException ?? e).Message); }
        if (Engine.Frame(Step)) Engine.Frame(Step);
    }

    /// <summary>A UI or animation event: the public method of the first active component of the type.</summary>
    static void Call(string target, string arg)
    {
        var names = target.Split('.');
        var type = typeof(MyMenu).Assembly.GetType(names[0]);
        var method = type?.GetMethod(names[1]);
        var component = type == null ? null : Engine.All.Where(go => go.activeInHierarchy).Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
        if (method == null || component == null) { Debug.Log("No active " + target); return; }
        var parameters = method.GetParameters();
        method.Invoke(component, parameters.Length == 0 ? null
            : new object[] { parameters[0].ParameterType == typeof(int) ? int.Parse(arg) : arg });
    }

    /// <summary>Prints the active objects with what they show, what OnGUI drew and the banners that are up.</summary>
    static void Show()
    {
        Debug.Flush();
        foreach (var go in Engine.All.Where(g => g.activeSelf && g.transform.parent == null)) Show(go, "");
        foreach (var d in GUI.drawn) Console.WriteLine("GUI " + d.kind + " " + d.content + (d.style == null ? "" : " (" + d.style + ")"));
        Console.WriteLine("Banners:" + (AdsManager.Instance.banner ? " bottom" : "") + (AdsManager.Instance.bannerTop ? " top" : ""));
    }

    static void Show(GameObject go, string indent)
    {
        var text = indent + go.name;
        if (go.tag != "Untagged") text += " [" + go.tag + "] at " + go.transform.position;
        if (go.GetComponent<Animation>()?.playing != null) text += " playing " + go.GetComponent<Animation>().playing;
        if (go.GetComponent<Text>() != null) text += ": " + go.GetComponent<Text>().text;
        if (go.GetComponent<Button>() != null) text += go.GetComponent<Button>().interactable ? " (button)" : " (button, locked)";
        if (go.GetComponent<Slider>() != null) text += " = " + go.GetComponent<Slider>().value;
        if (go.GetComponent<Image>() != null) text += " " + go.GetComponent<Image>().color;
        Console.WriteLine(text);
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
