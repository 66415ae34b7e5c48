/*
 * Builds the version list and the database list, from either the download API or the FTP server.
 * Each Create method first tries the API through UseApi. If the API is switched off, has no client
 * or throws, the method reads the configured FTP folders instead, parses each listing line into an
 * entry and drops entries whose version does not parse. An API failure also turns off
 * Config.Api.UseApi on the shared config. As a result, the next list call and later downloads go
 * straight to FTP. The success and failure flags are only ever set to true, so they reflect every
 * call made on this instance.
 */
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

        /// <summary>
        /// Both lists start empty so callers can iterate them before any Create call; a failed read
        /// leaves the earlier list in place.
        /// </summary>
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
            // The lambda assigns VersionenList only after the whole API read and filter have
            // succeeded, so a throwing API leaves the list untouched for the FTP path.
            if (UseApi(() => VersionenList = FullNewestFirst(_apiClient.GetCaptureThisVersions().Versionen)))
            {
                VersionsListCreatedSuccess = true;
                return;
            }
            try
            {
                var versions = new List<CaptureThisVersion>();
                // Each configured product folder is listed in turn. An exception in any folder
                // discards the entries already gathered, because versions is assigned to
                // VersionenList only after the loop.
                foreach (var folder in Config.FtpPath.CaptureThisPath)
                {
                    foreach (var (line, size) in ListFtpFolder(folder.Path))
                        versions.Add(new CaptureThisVersion(line, folder.Path, '_', size));
                }
                // FullNewestFirst drops entries without a product name or file item before
                // sorting, so the same rule applies to API and FTP entries.
                VersionenList = FullNewestFirst(versions);
                VersionsListCreatedSuccess = true;
            }
            catch (Exception e)
            {
                RecordFtpFailure(e);
            }
        }

        public void CreateDatabasesList()
        {
            // API entries are copied into PreparedProductDatabase and kept only when
            // FileVersionNumber parses as System.Version. For example, "2.1.0" is kept and
            // "2.1-beta" is dropped; the FTP path applies the same filter.
            if (UseApi(() => DatabaseList = _apiClient.GetPartnerDatenbanken().Datenbanken.Select(d => new PreparedProductDatabase
                {
                    FileName = d.FileName,
                    FullName = d.FullName,
                    FilePath = d.FilePath,
                    ProductName = d.ProductName,
                    FileVersionNumber = d.FileVersionNumber,
                    Extentsion = d.Extentsion,
                    Size = d.Size
                }).Where(d => Version.TryParse(d.FileVersionNumber, out _)).ToList()))
            {
                DatabaseListCreatedSuccess = true;
                return;
            }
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
                RecordFtpFailure(e);
            }
        }

        /// <summary>
        /// Wrapping the filtered list in a container lets both paths reuse its SortbyDate ordering.
        /// </summary>
        private static List<CaptureThisVersion> FullNewestFirst(List<CaptureThisVersion> versions) =>
            new CaptureThisVersionContainer { Versionen = versions.Where(v => v.ProductName != null && v.GetFileItem() != null).ToList() }.SortbyDate();

        /// <summary>
        /// With UseApi the list comes from the download API; false when it is not used or failed,
        /// so the list comes from the FTP server. A failed API is not asked again.
        /// </summary>
        private bool UseApi(Action readList)
        {
            // A missing client also leads to FTP, but unlike a failed call it does not set
            // ApiConnectionFailed.
            if (!Config.Api.UseApi || _apiClient == null) return false;
            try
            {
                readList();
                return true;
            }
            catch (Exception e)
            {
                // The lists and, from here on, the downloads come from the FTP server.
                ApiConnectionFailed = true;
                // This changes the InstallerConfig held by the manifest, so every other user of
                // that config sees the API as switched off.
                Config.Api.UseApi = false;
                LoggingInstaller.LogError(e, Log);
                return false;
            }
        }

        private void RecordFtpFailure(Exception e)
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
            // An empty port leaves the scheme's default port in the URI.
            var port = string.IsNullOrWhiteSpace(ftp.Port) ? "" : ":" + ftp.Port;
            var path = ((ftp.RootPath ?? "").Trim('/') + "/" + (folder ?? "").Trim('/')).Trim('/');
            var uri = new Uri($"{(string.IsNullOrWhiteSpace(ftp.Schema) ? "ftp" : ftp.Schema)}://{ftp.Server}{port}/{path}/");
            var request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential(ftp.User, ftp.Password);

            // The lines are collected into a list so the FTP response is closed before the caller
            // sees any result.
            var result = new List<(string, long)>();
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Expects a Unix-style listing line with at least nine whitespace-separated
                    // fields, where a leading "d" marks a directory. The whole line is passed on,
                    // so names containing spaces are left for the entry classes to parse.
                    if (parts.Length < 9 || line.StartsWith("d")) continue;
                    // The fifth field is the size; when it does not parse, the size is recorded as
                    // 0 and the entry is still kept.
                    result.Add((line, long.TryParse(parts[4], out var size) ? size : 0));
                }
            }
            LoggingInstaller.LogDebug($"{result.Count} Dateien in {uri}", Log);
            return result;
        }
    }
}
