/*
 * Holds the name, location, version, size and download flag of the Nuance Lizenz file. Its status
 * can change only through SetFileStatus, which raises FileStatusChanged after storing the new
 * value.
 */
using System;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.Nuance;

namespace valreza.Installer.Api.Stammdaten.Nuance
{
    public class NuanceLizenz : INuanceLizenz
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
        /// The private setter means every status change from outside goes through SetFileStatus, so
        /// listeners see all of them.
        /// </summary>
        public FileStatus FileStatus { get; private set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public NuanceLizenz()
        {
        }
    }
}
