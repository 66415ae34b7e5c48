/*
 * Fills a PreparedProductDatabase from the raw name held in its FullName. The name is cleaned of
 * FTP clutter, and FileInfo then supplies the file name, the extension and, if the file exists,
 * its size. Product and version come from the text before the first and after the last underscore,
 * once the prefixes are removed. Each step logs its own errors, so a bad name yields partial data
 * rather than an exception.
 */
using System;
using System.IO;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.PartnerDatenbank
{
    public class DatabaseNameParser
    {
        public void FillData(PreparedProductDatabase datenbank)
        {
            var finalfile = new FileNameFromFTPCleaner().CutInformationen(datenbank.FullName);
            try
            {
                var fileinfo = new FileInfo(finalfile);

                datenbank.FullName = finalfile;
                // FileInfo.Extension keeps the leading dot, so "x.db" gives ".db".
                datenbank.Extentsion = fileinfo.Extension;
                datenbank.FileName = fileinfo.Name;
                var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileinfo.Name);
                // With the prefixes removed, "VALREZA_Demo_1.2.3.db" becomes "Demo_1.2.3", giving
                // product "Demo" and version "1.2.3".
                var productAndVersion = fileNameWithoutExtension.Replace("CaptureThis_", "").Replace("VALREZA_", "");
                datenbank.ProductName = GetProductName(productAndVersion);
                datenbank.FileVersionNumber = GetVersion(productAndVersion);
                // A relative name is resolved against the current directory, so Size is 0 unless
                // the file is found there.
                if (fileinfo.Exists)
                    datenbank.Size = fileinfo.Length;
                else
                    datenbank.Size = 0;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private string GetVersion(string fileNameWithoutExtension)
        {
            try
            {
                // Without an underscore, LastIndexOf gives -1 and Substring throws; the error is
                // logged and the version is empty.
                var result = fileNameWithoutExtension.Substring(fileNameWithoutExtension.LastIndexOf('_'))
                    .Trim('_', '.');

                Version version;
                // TryParse needs two to four numeric parts, so "1.2.3" is kept while "7" gives an
                // empty string.
                if (Version.TryParse(result, out version))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }

            return string.Empty;
        }

        private string GetProductName(string fileNameWithoutExtension)
        {
            var result = fileNameWithoutExtension;
            try
            {
                // Without an underscore, Substring(0, -1) throws; the error is logged and the
                // whole name becomes the product name.
                result = result.Substring(0, result.IndexOf('_'));
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }

            return result;
        }
        private static readonly ILog Log = LogManager.GetLogger("DatabaseNameParser");
    }
}
