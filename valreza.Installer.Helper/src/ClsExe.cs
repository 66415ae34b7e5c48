using System.Diagnostics;
using System.IO;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// A program in a folder: starts it through the shell and creates links to it.
    /// </summary>
    public class ClsExe
    {
        private static readonly ILog Log = LogManager.GetLogger("ClsExe");
        private readonly string _path;
        private readonly string _exeName;
        private readonly string _arguments;

        public ClsExe(string path, string exeName) : this(path, exeName, null)
        {
        }

        public ClsExe(string path, string exeName, string arguments)
        {
            _path = ToLocalPath(path);
            _exeName = exeName;
            _arguments = arguments;
        }

        /// <summary>
        /// The started process, which the pages poll until it has exited.
        /// </summary>
        public Process CurrentProcess { get; private set; }

        /// <summary>
        /// Windows paths joined with "\" become paths of this platform.
        /// </summary>
        internal static string ToLocalPath(string path) => path?.Replace('\\', Path.DirectorySeparatorChar);

        public string GetFullExePath() => Path.Combine(_path, _exeName);

        /// <summary>
        /// Starts the program and returns at once.
        /// </summary>
        public void StartExe()
        {
            LoggingInstaller.LogInfo($"Start {GetFullExePath()} {_arguments}", Log);
            CurrentProcess = Process.Start(new ProcessStartInfo(GetFullExePath(), _arguments ?? "")
            {
                UseShellExecute = true,
                WorkingDirectory = _path
            });
        }

        /// <summary>
        /// Writes the internet shortcut linkDirectory/linkName.url pointing at targetPath.
        /// </summary>
        public void CreateUrlShortcut(string linkName, string linkDirectory, string targetPath)
        {
            var directory = ToLocalPath(linkDirectory);
            Directory.CreateDirectory(directory);
            var link = Path.Combine(directory, linkName + ".url");
            File.WriteAllText(link, "[InternetShortcut]\r\nURL=file:///" + ToLocalPath(targetPath).TrimStart('/') + "\r\nIconIndex=0\r\nIconFile=" + ToLocalPath(targetPath) + "\r\n");
            LoggingInstaller.LogInfo("Verknüpfung erstellt: " + link, Log);
        }
    }
}
