using log4net;

namespace valreza.Installer.ApiClient
{
    /// <summary>
    /// Client of the download API at BaseUrl.
    /// </summary>
    public class ApiClient
    {
        private static readonly ILog Log = LogManager.GetLogger("ApiClient");

        public ApiClient(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public string BaseUrl { get; }
    }
}
