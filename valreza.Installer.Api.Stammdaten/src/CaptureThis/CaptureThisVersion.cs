/*
 * Describes one CaptureThis package file. The constructors store the folder and hand the raw file
 * name to ProductPackageNameParser, which fills in the name, version, creation time, revision,
 * extension and full/update flag. Parsing errors are logged instead of thrown, so a constructed
 * object may be only partly filled. Status changes go through SetFileStatus, which raises
 * FileStatusChanged.
 */
using System;
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.CaptureThisVersion;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.CaptureThis
{
    public class CaptureThisVersion : ICaptureThisVersion
    {
        public string ProductName { get; set; }
        public bool IsFull { get; set; }
        public bool Download { get; set; }
        public DateTime CreationDateTime { get; set; }
        public string RevisionSvn { get; set; }
        public string FullName { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileVersionNumber { get; set; }
        public string Extentsion { get; set; }
        public long Size { get; set; }
        /// <summary>
        /// The private setter leaves SetFileStatus as the only outside way to change the status, so
        /// every change raises FileStatusChanged, even one that sets the same value again.
        /// </summary>
        public FileStatus FileStatus { get; private set; }
        public event EventHandler FileStatusChanged;

        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns this object only for a full CaptureThis! package. The name match is
        /// case-sensitive, and a null ProductName, as after the parameterless constructor, makes
        /// this call throw.
        /// </summary>
        public ICaptureThisVersion GetFileItem()
        {
            if (ProductName.Equals("CaptureThis!") && IsFull)
            {
                return this;
            }

            return null;
        }

        public CaptureThisVersion()
        {
        }

        public CaptureThisVersion(string fileName, string path, char separator)
        {
            try
            {
                // FilePath must be set before parsing, because the parser combines it with the
                // file name to build FullName.
                FilePath = path;
                FillProp(fileName.Trim(), separator);
                Size = 0;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public CaptureThisVersion(string fileName, string path, char separator, long size)
        {
            try
            {
                FilePath = path;
                FillProp(fileName.Trim(), separator);
                // If parsing throws, this line is skipped and Size keeps its default of 0.
                Size = size;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void FillProp(string fileName, char separator)
        {
            new ProductPackageNameParser().Update(this, fileName, separator);
        }

        public override string ToString()
        {
            return $"FileName: {FileName}";
        }

        private static readonly ILog Log = LogManager.GetLogger("CaptureThisVersion");
    }
}
