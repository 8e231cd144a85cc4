using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GongWen_PC.DataModel;

/// <summary>
/// Holds the one Setting instance and keeps it in an XML file in the startup folder.
/// </summary>
internal static class AppSettings
{
    private const string SettingFileName = "Setting.xml";

    internal static Setting Current = new Setting();

    /// <summary>
    /// A missing or unreadable file leaves the defaults of Setting in place.
    /// </summary>
    internal static void ReadXmlSetting()
    {
        if (!PathHelper.FileExistsFromStartup(SettingFileName))
        {
            return;
        }
        try
        {
            using (var reader = new StreamReader(SettingFileName))
            {
                Current = (Setting)new XmlSerializer(typeof(Setting)).Deserialize(reader);
            }
        }
        catch (InvalidOperationException)
        {
            Current = new Setting();
        }
    }

    internal static void SaveXmlSetting()
    {
        Directory.SetCurrentDirectory(Application.StartupPath);
        using (var writer = new StreamWriter(SettingFileName, false))
        {
            new XmlSerializer(typeof(Setting)).Serialize(writer, Current);
        }
    }

    /// <summary>
    /// Applies the default web search engine to the main window's engine button and web tab, and
    /// the result font of the settings to its result grids.
    /// </summary>
    internal static void SetWindowState(Form form)
    {
        (form as MainForm)?.SetCategoryText(Current.DefaultWebSearchTypeName);
        if (MainForm.GridViews == null)
        {
            return;
        }
        var font = new Font(Current.DefaultFontName, Current.DefaultFontSize);
        foreach (DataGridView grid in MainForm.GridViews)
        {
            grid.DefaultCellStyle.Font = font;
        }
    }
}
