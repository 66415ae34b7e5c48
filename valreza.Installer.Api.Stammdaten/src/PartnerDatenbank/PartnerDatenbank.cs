/*
 * Describes one file on disk for the installer, filling its name, extension, size and a product
 * name from a path, and reporting status changes to listeners. The two-argument constructor stores
 * the path and reads the file's details, while the parameterless one leaves all properties at
 * their defaults for the caller to set. Failures while reading details are logged rather than
 * thrown, so an instance may come out only partly filled.
 */
using valreza.Installer.Interfaces;
using valreza.Installer.Interfaces.FileItem;
using valreza.Installer.Interfaces.PartnerDatenbank;
using valreza.Installer.Logging;
using log4net;
using System;
using System.IO;

namespace valreza.Installer.Api.Stammdaten.PartnerDatenbank
{
    public class PartnerDatenbank : IPartnerDatenbank, IFileItem
    {
        private static readonly ILog Log = LogManager.GetLogger("PartnerDatenbank");

        public string ProductName { get; set; }
        public string FullName { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileVersionNumber { get; set; }
        public string Extentsion { get; set; }
        public bool Download { get; set; }
        public long Size { get; set; }
        public FileStatus FileStatus { get; set; }
        public event EventHandler FileStatusChanged;

        /// <summary>
        /// The status is stored before the event fires, so handlers reading FileStatus see the new
        /// value.
        /// </summary>
        public void SetFileStatus(FileStatus fileStatus)
        {
            FileStatus = fileStatus;
            FileStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public PartnerDatenbank()
        {
        }

        /// <summary>
        /// Only file is used to read details from disk; path is just kept in FilePath.
        /// </summary>
        public PartnerDatenbank(string file, string path)
        {
            try
            {
                FullName = file;
                FilePath = path;
                FillData();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void FillData()
        {
            try
            {
                var fileInfo = new FileInfo(FullName);
                if (fileInfo.Equals(null))
                    return;
                Extentsion = fileInfo.Extension;
                // Length throws if the file does not exist; the catch then leaves Size at zero and
                // FileName and ProductName null, while Extentsion is already set.
                Size = fileInfo.Length;
                FileName = fileInfo.Name;
                ProductName = GetProductName(fileInfo);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        private string GetProductName(FileInfo fileInfo)
        {
            var fileName = GetNameWithoutExtension(fileInfo);
            var productName = fileName;
            try
            {
                // Replace removes every occurrence of the prefix, so a file named
                // "CaptureThis_Partner.db" yields the product name "Partner".
                productName = fileName.Replace("CaptureThis_", "");
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            return productName;
        }

        private string GetNameWithoutExtension(FileInfo fileInfo)
        {
            var fileName = fileInfo.Name;
            try
            {
                fileName = Path.GetFileNameWithoutExtension(fileName);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }

            return fileName;
        }
    }
}
