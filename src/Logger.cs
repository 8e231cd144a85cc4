/*
 * Appends a message and a blank line to a file named log in the startup folder, opening and
 * closing it on each call.
 */
using System.IO;
using System.Windows.Forms;

internal static class Logger
{
	internal static void WriteLog(string message)
	{
		using (StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\log", true))
		{
			streamWriter.WriteLine(message);
			streamWriter.WriteLine();
		}
	}
}
