using System.Configuration;
using System.CodeDom.Compiler;
namespace GongWen_PC.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.3.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        internal static SettingsBase Synchronize(SettingsBase settingsBase)
        {
            return SettingsBase.Synchronized(settingsBase);
        }
    }
}
