/*
 * Wraps an HTTP download API. The list endpoints are fetched as UTF-8 strings and turned into data
 * containers by ConvertJson, and files are saved through a new WebClient for each call.
 * CreateThirdPartyTools does not throw: it stores its container and records success, or the
 * exception message, in DatabaseConnectionStatus. The version and database getters throw instead,
 * both when the request fails and when the converted list is null. All four Download methods share
 * one helper that appends the file route to BaseUrl, so every relative path relies on the trailing
 * slash the constructor adds.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using valreza.Installer.Api.DataContainer;
using valreza.Installer.Api.DataContainer.Container.CaptureThis;
using valreza.Installer.Api.DataContainer.Container.PartnerDatenbank;
using valreza.Installer.Api.DataContainer.Container.ThridPartyTools;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.ApiClient
{
    /// <summary>
    /// Outcome of the last call to the download API.
    /// </summary>
    public class ConnectionStatus
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Client of the download API at BaseUrl: the lists come as the JSON of the data containers
    /// (api/versions, api/databases, api/thirdpartytools), the files from api/files/{FullName}.
    /// </summary>
    public class ApiClient
    {
        private static readonly ILog Log = LogManager.GetLogger("ApiClient");

        public ApiClient(string baseUrl)
        {
            BaseUrl = baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/";
        }

        public string BaseUrl { get; }

        /// <summary>
        /// Until CreateThirdPartyTools runs, the status has Success false and Message null; each
        /// call replaces the whole object rather than changing it.
        /// </summary>
        public ConnectionStatus DatabaseConnectionStatus { get; private set; } = new ConnectionStatus();

        public ThirdPartyToolsContainer MyThirdPartyToolsContainer { get; private set; }

        public void CreateThirdPartyTools()
        {
            try
            {
                MyThirdPartyToolsContainer = ConvertJson.ConvertThirdPartyToolsStringToObject(GetString("api/thirdpartytools"));
                // Success is true only when ConvertJson produced a container whose tool list is
                // not null; a null container counts as a failure that has no message.
                DatabaseConnectionStatus = new ConnectionStatus { Success = MyThirdPartyToolsContainer?.ListThirdPartyTools != null };
            }
            catch (Exception e)
            {
                // Network and conversion errors end up here alike. If GetString threw,
                // MyThirdPartyToolsContainer was not assigned and keeps its earlier value.
                DatabaseConnectionStatus = new ConnectionStatus { Success = false, Message = e.Message };
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// The product packages; throws when the API cannot be reached or answers no list.
        /// </summary>
        public CaptureThisVersionContainer GetCaptureThisVersions() =>
            ConvertJson.ConvertCaptureThisVersionStringToObject(GetString("api/versions")) ?? throw new InvalidDataException("Keine Versionsliste von der API");

        /// <summary>
        /// The prepared databases; throws when the API cannot be reached or answers no list.
        /// </summary>
        public PartnerDatenbankContainer GetPartnerDatenbanken() =>
            ConvertJson.ConvertPartnerDatenbankStringToObject(GetString("api/databases")) ?? throw new InvalidDataException("Keine Datenbankliste von der API");

        /// <summary>
        /// The four Download wrappers call the same helper with the same arguments, so they all
        /// fetch from the same api/files route.
        /// </summary>
        public bool DownloadCaptureThis(string fullName, string fileName, string destinationDirectory) => Download(fullName, fileName, destinationDirectory);

        public bool DownloadPartnerDatenbank(string fullName, string fileName, string destinationDirectory) => Download(fullName, fileName, destinationDirectory);

        public bool DownloadNuance(string fullName, string fileName, string destinationDirectory) => Download(fullName, fileName, destinationDirectory);

        public bool DownloadThirdParty(string fullName, string fileName, string destinationDirectory) => Download(fullName, fileName, destinationDirectory);

        private string GetString(string relative)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // DownloadString throws a WebException when the host is unreachable or answers
                // with an error status, and the public getters pass that exception on to their
                // callers.
                return client.DownloadString(BaseUrl + relative);
            }
        }

        /// <summary>
        /// Writes destinationDirectory/fileName; false when the download failed.
        /// </summary>
        private bool Download(string fullName, string fileName, string destinationDirectory)
        {
            var target = Path.Combine(destinationDirectory, fileName);
            try
            {
                Directory.CreateDirectory(destinationDirectory);
                // Turns Windows separators into slashes and drops leading slashes so the path
                // follows "api/files/" cleanly. For example, "\Versionen\a b.rar" becomes
                // "Versionen/a b.rar", and EscapeUriString then keeps the slashes and encodes the
                // space as %20.
                var remote = fullName.Replace('\\', '/').TrimStart('/');
                using (var client = new WebClient())
                {
                    client.DownloadFile(BaseUrl + "api/files/" + Uri.EscapeUriString(remote), target);
                }
                LoggingInstaller.LogInfo($"Download {fullName} nach {target}", Log);
                return true;
            }
            catch (Exception e)
            {
                // Removes whatever file exists at the target after a failure, so callers never
                // find a truncated download under that name.
                if (File.Exists(target)) File.Delete(target);
                LoggingInstaller.LogError(e, Log);
                return false;
            }
        }
    }
}
