/*
 * Describes a third-party tool file read from disk. The two-argument constructor stores the path
 * and folder, and FillData takes the name, extension, size and product name from FileInfo. A
 * failure is logged rather than thrown, so the object may be left partly filled.
 */
using System;
using System.IO;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.ThirdParty;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.ThirdPartyTools
{
    public class ThirdPartyTools : IThirdPartyTool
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
        /// A direct assignment through this public setter skips FileStatusChanged; SetFileStatus
        /// raises it.
        /// </summary>
        public FileStatus FileStatus { get; set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public ThirdPartyTools()
        {
        }

        public ThirdPartyTools(string file, string path)
        {
            FullName = file;
            FilePath = path;
            FillData();
        }

        private void FillData()
        {
            try
            {
                // FullName must point to the file itself; a relative path resolves against the
                // current directory.
                var fileinfo = new FileInfo(FullName);

                FileName = fileinfo.Name;
                Extentsion = fileinfo.Extension;
                // If the file does not exist, Length throws; FileName and Extentsion are already
                // set, while Size stays 0 and ProductName stays null.
                Size = fileinfo.Length;
                // Only the trailing extension is removed, so "a.zip.zip" yields "a.zip".
                ProductName = Path.GetFileNameWithoutExtension(FileName);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private static readonly ILog Log = LogManager.GetLogger("ThirdPartyTools");
    }
}
