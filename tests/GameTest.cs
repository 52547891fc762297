using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the example does, with the game's statics cleared and the
/// log captured.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        foreach (var type in typeof(MyMenu).Assembly.GetTypes())
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Debug.Flush();
        Console.SetOut(log);
        UnityEngine.Random.InitState(1);
        Host.Boot(null);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static MyMenu Menu => Find<MyMenu>();
    protected static GameObject Object(string name) => GameObject.Find(name);
    protected static bool Drawn(string name) => GUI.drawn.Any(d => d.content == name || d.style == name);

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.03");
    }

    /// <summary>Picks the level from the map's list, as its button does.</summary>
    protected static void StartLevel(int map = 1, int level = 1) => Run("call MyMenu.Map" + map, "call MyMenu.Map" + map + "levels " + level);

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    protected static void Until(Func<bool> condition, float seconds = 15)
    {
        for (; !condition() && seconds > 0; seconds -= 1 / 60f) Engine.Frame(1 / 60f);
        Assert.True(condition());
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected string Log()
    {
        Debug.Flush();
        return log.ToString();
    }
}
