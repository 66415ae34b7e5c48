/*
 * Holds the name, location, version, size and download flag of the CRedistributable file.
 * SetFileStatus stores a new status and then notifies listeners through FileStatusChanged.
 */
using System;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.Nuance;

namespace valreza.Installer.Api.Stammdaten.Nuance
{
    public class CRedistributable : ICRedistributable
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
        /// The setter is public, so assigning FileStatus directly changes it without raising
        /// FileStatusChanged; only SetFileStatus raises the event.
        /// </summary>
        public FileStatus FileStatus { get; set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public CRedistributable()
        {
        }
    }
}
