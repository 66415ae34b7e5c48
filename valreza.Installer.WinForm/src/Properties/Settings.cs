using System.Configuration;

namespace valreza.Installer.WinForm.Properties
{
    /// <summary>
    /// The user settings of the installer, saved when the window closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());
    }
}
