/*
 * Holds the name, location, version, size and download flag of the Nuance installer file.
 * SetFileStatus records the status and then raises FileStatusChanged.
 */
using System;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.Nuance;

namespace valreza.Installer.Api.Stammdaten.Nuance
{
    public class NuanceInstaller : INuanceInstaller
    {
        public string ProductName { get; set; }
        public string FullName { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileVersionNumber { get; set; }
        public string Extentsion { get; set; }
        public long Size { get; set; }
        public bool Download { get; set; }
        /// <summary>
        /// A direct assignment through this public setter bypasses SetFileStatus, and with it the
        /// FileStatusChanged event.
        /// </summary>
        public FileStatus FileStatus { get; set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public NuanceInstaller()
        {
        }
    }
}
