using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// The archive kinds of the packages: Rar for the product archives, which only 7-Zip unpacks,
    /// Zip for the database archive.
    /// </summary>
    public enum EnumExtension
    {
        Rar,
        Zip
    }

    /// <summary>
    /// Unpacks the downloaded packages. Zip archives are unpacked by the framework, all others by
    /// 7-Zip's command-line tool, which ships beside the installer in "3rd Tools\7za.exe".
    /// </summary>
    public static class Extractor
    {
        private static readonly ILog Log = LogManager.GetLogger("Extractor");

        public static string SevenZipPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "3rd Tools", "7za.exe");

        /// <summary>
        /// Unpacks sourceDirectory/fileName into targetDirectory, overwriting what is there;
        /// workingDirectory is where 7-Zip runs. Throws when unpacking fails.
        /// </summary>
        public static void ExtractFile(string sourceDirectory, string fileName, string targetDirectory, EnumExtension extension, string workingDirectory)
        {
            var archive = Path.Combine(ClsExe.ToLocalPath(sourceDirectory), fileName);
            var target = ClsExe.ToLocalPath(targetDirectory);
            LoggingInstaller.LogInfo($"Entpacke {archive} nach {target}", Log);
            Directory.CreateDirectory(target);

            if (extension == EnumExtension.Zip)
            {
                using (var zip = ZipFile.OpenRead(archive))
                {
                    foreach (var entry in zip.Entries)
                    {
                        var destination = Path.GetFullPath(Path.Combine(target, entry.FullName));
                        if (entry.FullName.EndsWith("/"))
                        {
                            Directory.CreateDirectory(destination);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(destination));
                        entry.ExtractToFile(destination, true);
                    }
                }
                return;
            }

            using (var process = Process.Start(new ProcessStartInfo(SevenZipPath, $"x \"{archive}\" -o\"{target}\" -y")
                   {
                       UseShellExecute = false,
                       CreateNoWindow = true,
                       WorkingDirectory = ClsExe.ToLocalPath(workingDirectory) ?? target
                   }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"7-Zip konnte {archive} nicht entpacken (Exit-Code {process.ExitCode}).");
            }
        }
    }
}
