/*
 * Removes leading clutter from a file name taken from an FTP listing. It keeps the text from the
 * first product marker onward or, when no marker is present, drops a fixed-length prefix.
 */
using System;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Api.Stammdaten.CaptureThis
{
    public class FileNameFromFTPCleaner
    {
        public string CutInformationen(string fileName)
        {
            try
            {
                string[] productMarkers = {"CaptureThis!", "CaptureThis_", "VALREZA_"};
                foreach (var marker in productMarkers)
                {
                    var foundIndex = fileName.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
                    // Markers are tried in array order and matched case-insensitively, so a name
                    // containing both "CaptureThis!" and "VALREZA_" is cut at "CaptureThis!".
                    if (foundIndex >= 0) return fileName.Substring(foundIndex);
                }
                // With fewer than 49 characters Substring throws, and the error is logged and the
                // name comes back unchanged; exactly 49 characters give an empty string.
                fileName = fileName.Substring(49, fileName.Length - 49);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }

            return fileName;
        }
        private static readonly ILog Log = LogManager.GetLogger("FileNameFromFTPCleaner");
    }
}
