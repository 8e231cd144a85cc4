using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its open library, settings and main window in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

internal static class TestRun
{
    /// <summary>
    /// The program keeps its settings and recent list in its startup folder, which under the test
    /// host is shared by every run: each run starts without an earlier run's files.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void RemoveEarlierSettings()
    {
        File.Delete(Path.Combine(Application.StartupPath, "Setting.xml"));
        File.Delete(Path.Combine(Application.StartupPath, "recent"));
    }
}

/// <summary>
/// Answers the message boxes that the code under test raises, and records their texts.
/// </summary>
internal static class Dialogs
{
    internal static List<string> Answer(DialogResult answer, Action action)
    {
        var texts = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm") continue;
                texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.DialogResult = answer;
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return texts;
    }
}

/// <summary>
/// A new library file in a temporary folder, made and opened the way the program does it.
/// </summary>
internal static class TempLibrary
{
    internal static string Create(string name = "test")
    {
        var folder = Path.Combine(Path.GetTempPath(), "gw-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, name + LibraryConstants.DataBaseExtension);
        LibraryDatabase.CreateLibraryFile(path);
        return path;
    }

    internal static string Open(string name = "test")
    {
        var path = Create(name);
        Assert.True(LibraryDatabase.OpenLibrary(path));
        return path;
    }
}
