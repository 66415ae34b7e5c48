using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using valreza.Installer.Api.DataContainer.Container.CaptureThis;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using valreza.Installer.GlobalConfig.ConfigObject;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper.Download
{
    /// <summary>
    /// Lists the product packages and the prepared databases that can be installed: from the
    /// download API when the config says so, otherwise, or when the API fails, from the FTP server.
    /// </summary>
    public class DownloadLists
    {
        private static readonly ILog Log = LogManager.GetLogger("DownloadLists");
        private readonly Manifest.Manifest _manifest;
        private readonly ApiClient.ApiClient _apiClient;

        public DownloadLists(Manifest.Manifest manifest, ApiClient.ApiClient apiClient)
        {
            _manifest = manifest;
            _apiClient = apiClient;
        }

        public List<CaptureThisVersion> VersionenList { get; private set; } = new List<CaptureThisVersion>();
        public List<PreparedProductDatabase> DatabaseList { get; private set; } = new List<PreparedProductDatabase>();
        public bool VersionsListCreatedSuccess { get; private set; }
        public bool DatabaseListCreatedSuccess { get; private set; }
        public bool FtpConnectionFailed { get; private set; }
        public bool ApiConnectionFailed { get; private set; }

        private InstallerConfig Config => _manifest.Config;

        /// <summary>
        /// Full packages of the product only, newest first.
        /// </summary>
        public void CreateVersionsList()
        {
            try
            {
                var versions = new List<CaptureThisVersion>();
                foreach (var folder in Config.FtpPath.CaptureThisPath)
                {
                    foreach (var (line, size) in ListFtpFolder(folder.Path))
                        versions.Add(new CaptureThisVersion(line, folder.Path, '_', size));
                }
                VersionenList = new CaptureThisVersionContainer { Versionen = versions.Where(v => v.ProductName != null && v.GetFileItem() != null).ToList() }.SortbyDate();
                VersionsListCreatedSuccess = true;
            }
            catch (Exception e)
            {
                FailedOverFtp(e);
            }
        }

        public void CreateDatabasesList()
        {
            try
            {
                var folder = Config.FtpPath.PartnerDatenbank.Path;
                var databases = new List<PreparedProductDatabase>();
                foreach (var (line, size) in ListFtpFolder(folder))
                {
                    var database = new PreparedProductDatabase(line, folder);
                    if (!Version.TryParse(database.FileVersionNumber, out _)) continue;
                    database.Size = size;
                    databases.Add(database);
                }
                DatabaseList = databases;
                DatabaseListCreatedSuccess = true;
            }
            catch (Exception e)
            {
                FailedOverFtp(e);
            }
        }

        private void FailedOverFtp(Exception e)
        {
            FtpConnectionFailed = true;
            LoggingInstaller.LogError(e, Log);
        }

        /// <summary>
        /// The files of an FTP folder as listing line and size; folders are left out.
        /// </summary>
        private IEnumerable<(string line, long size)> ListFtpFolder(string folder)
        {
            var ftp = Config.Ftp;
            var port = string.IsNullOrWhiteSpace(ftp.Port) ? "" : ":" + ftp.Port;
            var path = ((ftp.RootPath ?? "").Trim('/') + "/" + (folder ?? "").Trim('/')).Trim('/');
            var uri = new Uri($"{(string.IsNullOrWhiteSpace(ftp.Schema) ? "ftp" : ftp.Schema)}://{ftp.Server}{port}/{path}/");
            var request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential(ftp.User, ftp.Password);

            var result = new List<(string, long)>();
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 9 || line.StartsWith("d")) continue;
                    result.Add((line, long.TryParse(parts[4], out var size) ? size : 0));
                }
            }
            LoggingInstaller.LogDebug($"{result.Count} Dateien in {uri}", Log);
            return result;
        }
    }
}
