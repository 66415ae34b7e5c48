using System;
using System.IO;
using System.Linq;

namespace valreza.Installer.Tests
{
    /// <summary>
    /// The runtime folder of the stand-ins that stubs/start-standins.sh starts.
    /// </summary>
    public static class StandIns
    {
        public static string Folder => Environment.GetEnvironmentVariable("VALREZA_STANDINS") ?? "/tmp/valreza-standins";

        public static string ProductPackage => Directory.GetFiles(Path.Combine(Folder, "ftp", "Versionen"), "*_Full.zip").OrderBy(f => f).Last();
    }
}
