/*
 * Gives each test an empty engine and a scratch working folder, and captures console output for
 * comparison.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, in a working folder of its own run.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// Runs once per process and makes a GUID-named temp folder the current directory, so files
    /// written by this run stay apart from other runs.
    /// </summary>
    static SceneTest()
    {
        string work = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "work");
        Directory.CreateDirectory(work);
        Directory.SetCurrentDirectory(work);
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the shared statics before every
    /// test.
    /// </summary>
    protected SceneTest()
    {
        Host.Reset();
        ADPlugin.shown.Clear();
        ADPlugin.videoReady = true;
        DXAdTool.Instance = null;
        FileManager.addht.Clear();
        Application.systemLanguage = SystemLanguage.English;
    }

    protected static string[] Texts(Component root)
    {
        return Array.ConvertAll(root.GetComponentsInChildren<UnityEngine.UI.Text>(true), text => text.text);
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Sits in finally, so a throwing action still gets the real console back.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
