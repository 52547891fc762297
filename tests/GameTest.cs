using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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
        Console.SetOut(log);
        UnityEngine.Random.InitState(1);
        Host.Boot(null);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected string Log()
    {
        Debug.Flush();
        return log.ToString();
    }
}
