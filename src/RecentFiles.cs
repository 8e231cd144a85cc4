/*
 * Keeps a most-recent-first list of library paths in the static Paths list and saves it to a file
 * named recent in the startup folder. Save writes the list from the last entry to the first, and
 * Load inserts each line at the front, so a save followed by a load restores the same order. Paths
 * inside the startup folder are stored relative to it. Duplicates are removed with Distinct, which
 * keeps the first, most recent occurrence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

internal static class RecentFiles
{
    private const string RecentFileName = "recent";
    /// <summary>
    /// The limit is checked only in Add; Load does not cut down a longer file.
    /// </summary>
    private const int MaxCount = 10;
    internal static List<string> Paths = new List<string>();

    internal static void Add(string path)
    {
        // At ten entries, the newest entry whose full path differs from the default library's
        // is dropped first, scanning from the end, so the default library keeps its place in the
        // list.
        if (Paths.Count >= MaxCount)
        {
            for (var i = Paths.Count - 1; i > -1; i--)
            {
                if (!IsDifferent(PathHelper.GetFullPathFromStartup(Paths[i]), PathHelper.GetFullPathFromStartup(AppSettings.Current.DefaultDataBasePath)))
                    continue;

                Paths.RemoveAt(i);
                break;
            }
        }

        // The path is made full and then relative again, so "./a.gwdb" and a full path to the same
        // file inside the startup folder both become "a.gwdb" and count as one entry.
        Paths.Insert(0, PathHelper.ToRelativeToStartup(PathHelper.GetFullPathFromStartup(path)));
        // Distinct keeps the first occurrence, so adding a path again moves it to the front and
        // drops its older copy.
        Paths = Paths.Distinct().ToList();
    }

    internal static void Load()
    {
        Paths.Clear();
        // When the file is missing, Save creates it from the list just cleared, so the file starts
        // empty. FileExistsFromStartup also sets the current directory, and OpenReader's relative
        // file name depends on that.
        if (!PathHelper.FileExistsFromStartup(RecentFileName)) Save();

        using (var reader = OpenReader(RecentFileName))
        {
            while (Peek(reader) > -1)
            {
                var line = ReadLine(reader);
                if (IsEmptyText(line)) continue;

                // Inserting at the front reverses file order, so the file's last line becomes
                // Paths[0]. Blank lines are skipped.
                Paths.Insert(0, line);
            }
        }

        Paths = Paths.Distinct().ToList();
    }

    internal static void Save()
    {
        // This puts the relative file name recent in the startup folder.
        Directory.SetCurrentDirectory(Application.StartupPath);
        using (var writer = OpenWriter(RecentFileName, false))
        {
            Paths = Paths.Distinct().ToList();
            // The list is written from the end, so the most recent entry becomes the file's last
            // line, which Load reverses back.
            for (var i = Paths.Count - 1; i > -1; i--)
            {
                WriteLineText(writer, Paths[i]);
            }
        }
    }

    internal static bool IsDifferent(string first, string second)
    {
        return first != second;
    }

    internal static StreamReader OpenReader(string fileName)
    {
        return new StreamReader(fileName);
    }

    internal static string ReadLine(TextReader reader)
    {
        return reader.ReadLine();
    }

    internal static bool IsEmptyText(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    internal static int Peek(TextReader reader)
    {
        return reader.Peek();
    }

    internal static void DisposeObject(IDisposable target)
    {
        target.Dispose();
    }

    internal static string GetAppFolder()
    {
        return Application.StartupPath;
    }

    internal static void SetWorkingFolder(string folder)
    {
        Directory.SetCurrentDirectory(folder);
    }

    internal static StreamWriter OpenWriter(string fileName, bool append)
    {
        return new StreamWriter(fileName, append);
    }

    internal static void WriteLineText(TextWriter writer, string text)
    {
        writer.WriteLine(text);
    }
}
