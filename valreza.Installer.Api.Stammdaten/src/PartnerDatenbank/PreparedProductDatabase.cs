/*
 * Describes the prepared product database file. The two-argument constructor stores the raw name
 * and folder and lets DatabaseNameParser fill in the remaining fields. Status changes made through
 * SetFileStatus are announced by FileStatusChanged.
 */
using System;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.PartnerDatenbank;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.PartnerDatenbank
{
    public class PreparedProductDatabase : IPartnerDatenbank
    {
        public string FileName { get; set; }
        public string FullName { get; set; }
        public string ProductName { get; set; }
        public string FilePath { get; set; }
        public string FileVersionNumber { get; set; }
        public string Extentsion { get; set; }
        public bool Download { get; set; }
        public long Size { get; set; }
        /// <summary>
        /// The setter is public, so a direct assignment changes the status without raising
        /// FileStatusChanged.
        /// </summary>
        public FileStatus FileStatus { get; set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public PreparedProductDatabase()
        {
        }

        public PreparedProductDatabase(string file, string path)
        {
            try
            {
                // FullName holds the raw name only until FillData replaces it with the cleaned
                // one; FilePath is not read by the parser.
                FullName = file;
                FilePath = path;
                new DatabaseNameParser().FillData(this);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public override string ToString()
        {
            return $"FileName: {FileName}";
        }

        private static readonly ILog Log = LogManager.GetLogger("PreparedProductDatabase");
    }
}
