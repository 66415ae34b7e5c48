// Stand-in for the programs of the product that the installer starts (CaptureThis.Updater.exe,
// LicensingTool38.exe, LearningTool.exe and the nine service executables): the package script
// copies this one program under those names. It does nothing but record that it ran, with its
// name, folder and arguments, in the file the setting VALREZA_PRODUCT_LOG names (default:
// valreza-standins/product-runs.log in the temp folder), and exits. The licensing tool grants
// nothing.
using System;
using System.IO;
using System.Reflection;

namespace ProductStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var log = Environment.GetEnvironmentVariable("VALREZA_PRODUCT_LOG") ??
                      Path.Combine(Path.GetTempPath(), "valreza-standins", "product-runs.log");
            var self = Assembly.GetEntryAssembly().Location;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(log)));
            File.AppendAllText(log, $"{DateTime.Now:s}\t{Path.GetFileName(self)}\t{Path.GetDirectoryName(self)}\t{string.Join(" ", args)}{Environment.NewLine}");
            return 0;
        }
    }
}
