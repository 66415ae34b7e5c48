using System.Diagnostics;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// Fills a new manifest with default data, only while a debugger is attached.
    /// </summary>
    public static class DebuggerHelper
    {
        public static void FillDefaultDebuggerManifestData(Manifest.Manifest manifest)
        {
            if (!Debugger.IsAttached || manifest == null) return;
            manifest.NameOfAssistant = "Debug";
            manifest.CaptureThisInstallPath = @"C:\tmp\Version\";
        }
    }
}
