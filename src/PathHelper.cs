/*
 * Resolves and tests file paths against the application's startup folder, Application.StartupPath.
 * The FromStartup methods first set the process-wide current directory to that folder, so relative
 * paths resolve there. That change stays in effect for later relative file access anywhere in the
 * process.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;

#endregion

internal static class PathHelper
{
    //当前路径检查文件是否存在
    internal static bool FileExistsFromStartup(string path)
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        return File.Exists(path);
    }

    internal static string GetFullPathFromStartup(string path)
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        return Path.GetFullPath(path);
    }

    internal static string ToRelativeToStartup(string path)
    {
        // Strips the startup folder plus one separator: with a startup folder C:\App,
        // "C:\App\data\lib.gwdb" becomes "data\lib.gwdb". The match is case-sensitive, and any
        // other path is returned unchanged.
        return path.StartsWith(Application.StartupPath + Path.DirectorySeparatorChar)
            ? path.Substring((Application.StartupPath + Path.DirectorySeparatorChar).Length)
            : path;
    }

    internal static string GetStartupPath()
    {
        return Application.StartupPath;
    }

    internal static void SetCurrentFolder(string folder)
    {
        Directory.SetCurrentDirectory(folder);
    }

    internal static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    internal static string GetFullPath(string path)
    {
        return Path.GetFullPath(path);
    }

    internal static bool StartsWithPath(string path, string prefix)
    {
        return path.StartsWith(prefix);
    }
}
