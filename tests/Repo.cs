using System.IO;
using valreza.Installer.GlobalConfig;
using valreza.Installer.GlobalConfig.ConfigObject;

namespace valreza.Installer.Tests
{
    /// <summary>
    /// Paths in this repository, seen from the test assembly in tests/bin/Debug/net48.
    /// </summary>
    public static class Repo
    {
        public static string Root => Path.GetFullPath(Path.Combine(typeof(Repo).Assembly.Location, "..", "..", "..", "..", ".."));

        public static string ShippedConfig => Path.Combine(Root, "valreza.Installer.WinForm", "CaptureThisConfig.json");

        /// <summary>
        /// The config that ships with the program, read through its own loader in the working
        /// directory.
        /// </summary>
        public static InstallerConfig LoadShippedConfig()
        {
            File.Copy(ShippedConfig, "CaptureThisConfig.json", true);
            return new CaptureThisInstallerConfig().GetInstallerConfig();
        }
    }
}
