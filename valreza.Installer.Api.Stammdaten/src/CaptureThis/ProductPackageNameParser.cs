/*
 * Splits a package file name into parts and writes them onto a CaptureThisVersion. The name is
 * first cleaned by FileNameFromFTPCleaner, then its spaces are removed and it is split at space,
 * tab and the separator. Fixed positions give product, version, date, time and revision, and the
 * last part gives the extension and the full/update flag.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.CaptureThis
{
    public class ProductPackageNameParser
    {
        public void Update(CaptureThisVersion captureThisVersion, string fileName, char separator = '_')
        {
            var finalfile = new FileNameFromFTPCleaner().CutInformationen(fileName);
            // Spaces are removed only for splitting; FileName below keeps the cleaned name with
            // its spaces.
            var splittedFileArray = Splitter(finalfile.Replace(" ", string.Empty), separator);

            try
            {
                captureThisVersion.ProductName = splittedFileArray[0];
                captureThisVersion.FileName = finalfile;
                captureThisVersion.FullName = Path.Combine(captureThisVersion.FilePath, captureThisVersion.FileName);
                captureThisVersion.Extentsion = GetExtentsion(splittedFileArray.Last());
                captureThisVersion.IsFull = CheckIsFullVersion(splittedFileArray.Last());
                // A name with too few parts still gets product, file name, full name, extension
                // and flag; then an index error here or below stops the remaining fields and is
                // logged.
                captureThisVersion.FileVersionNumber = splittedFileArray[1];
                captureThisVersion.CreationDateTime = SetDate(splittedFileArray[2], splittedFileArray[3]);
                captureThisVersion.RevisionSvn = CheckRevisionSvnNumber(splittedFileArray[4]);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private string GetExtentsion(string lastPart)
        {
            // Takes the text after the last dot, without the dot, so "Update.zip" gives "zip"; a
            // part with no dot is returned whole.
            return lastPart.Split('.').Last();
        }

        private string CheckRevisionSvnNumber(string part)
        {
            if (part.StartsWith("R"))
            {
                return part;
            }

            return string.Empty;
        }

        private bool CheckIsFullVersion(string lastPart)
        {
            // The extension is dropped first: "Update.zip" and "Update.7z" both count as an update.
            if (!Path.GetFileNameWithoutExtension(lastPart).ToLower().Equals("update"))
                return true;

            return false;
        }

        private DateTime SetDate(string date, string time)
        {
            // Date and time parts that don't match yyyyMMdd and HHmmss make ParseExact throw, and
            // Update logs the error.
            return DateTime.ParseExact(date + " " + time, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture);
        }

        private string[] Splitter(string fileName, char separator)
        {
            try
            {
                char[] separators = { ' ', '\t', separator };
                return fileName.Split(separators);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
                // Rethrowing lets the exception leave Update, whose own try starts only after this
                // call, so the caller's catch receives it.
                throw;
            }
        }

        private static readonly ILog Log = LogManager.GetLogger("ProductPackageNameParser");
    }
}
