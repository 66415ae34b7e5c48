/*
 * Streams one file from an FTP server into a local file in chunks of 81,920 bytes, raising
 * ReportProgress after every chunk with the running byte total. The server string goes into the
 * URI unchanged, and the credentials come from the constructor. Any failure deletes the local file
 * and rethrows, including one thrown by a progress handler.
 */
using System;
using System.IO;
using System.Net;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper.Ftp
{
    public class ReportProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Total bytes received so far, not the size of the latest chunk.
        /// </summary>
        public long BytesReceived { get; set; }
    }

    /// <summary>
    /// Downloads single files from the FTP server ("host" or "host:port").
    /// </summary>
    public class FtpDownloadFiles
    {
        private static readonly ILog Log = LogManager.GetLogger("FtpDownloadFiles");
        private readonly string _user;
        private readonly string _password;
        private readonly string _server;

        public FtpDownloadFiles(string user, string password, string server)
        {
            _user = user;
            _password = password;
            _server = server;
        }

        public event EventHandler<ReportProgressEventArgs> ReportProgress;

        /// <summary>
        /// Copies remoteFolder/fileName into localDirectory/fileName; throws when the download
        /// fails, leaving no partial file behind.
        /// </summary>
        public void FtpDownloadFile(string remoteFolder, string fileName, string localDirectory)
        {
            var folder = (remoteFolder ?? "").Replace('\\', '/').Trim('/');
            var uri = new Uri($"ftp://{_server}/{(folder.Length > 0 ? folder + "/" : "")}{Uri.EscapeDataString(fileName)}");
            var localFile = Path.Combine(localDirectory, fileName);
            LoggingInstaller.LogInfo($"Download {uri} nach {localFile}", Log);

            var request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential(_user, _password);
            // Binary mode keeps the archive bytes unchanged during transfer.
            request.UseBinary = true;
            try
            {
                Directory.CreateDirectory(localDirectory);
                using (var response = request.GetResponse())
                using (var source = response.GetResponseStream())
                using (var target = File.Create(localFile))
                {
                    var buffer = new byte[81920];
                    long received = 0;
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        target.Write(buffer, 0, read);
                        received += read;
                        // Handlers run synchronously on the downloading thread, so a slow handler
                        // slows the transfer.
                        ReportProgress?.Invoke(this, new ReportProgressEventArgs { BytesReceived = received });
                    }
                }
            }
            catch (Exception)
            {
                // The catch runs after the using blocks have closed the file stream, so the
                // partial file is no longer held open and can be deleted.
                if (File.Exists(localFile)) File.Delete(localFile);
                throw;
            }
        }
    }
}
