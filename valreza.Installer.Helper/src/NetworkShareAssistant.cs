/*
 * Calls "net share" with the share name, folder and remark quoted into one argument string and
 * waits for net.exe to finish. A nonzero exit code is turned into an exception, so the caller
 * blocks until the share either exists or has failed.
 */
using System;
using System.Diagnostics;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// Shares a folder in the network with Windows' "net share", read-only for everyone.
    /// </summary>
    public static class NetworkShareAssistant
    {
        public static void ShareFolder(string folderPath, string shareName, string description)
        {
            var arguments = $"share \"{shareName}={folderPath}\" /GRANT:Everyone,READ /REMARK:\"{description}\"";
            using (var process = Process.Start(new ProcessStartInfo("net.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"Die Freigabe {shareName} konnte nicht erstellt werden (Exit-Code {process.ExitCode}).");
            }
        }
    }
}
