/*
 * Checks that the download lists, the product page and the API client get the same data over the
 * API as over FTP, and that the lists fall back to FTP when the API does not answer. Lists
 * switches the API on in the given manifest, builds a DownloadLists with an ApiClient and fills
 * versions before databases. The first test compares those results with lists built from a null
 * API client, which reads only from FTP. Each test runs inside a using block over
 * TempWorkingDirectory.
 */
using System.IO;
using System.Linq;
using valreza.Installer.Helper.Download;
using DevExpress.XtraEditors;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.ProgressGuard.UserControls.UcProductSelection;
using valreza.Installer.WinForm.Forms.UserControls;
using Xunit;

namespace valreza.Installer.Tests
{
    public class ApiTests
    {
        /// <summary>
        /// Writes UseApi and BaseUrl into the caller's own manifest, so any change DownloadLists
        /// makes to it stays visible; the fallback check reads UseApi back from that same object.
        /// </summary>
        private static DownloadLists Lists(Manifest manifest, string baseUrl)
        {
            manifest.Config.Api.UseApi = true;
            manifest.Config.Api.BaseUrl = baseUrl;
            var lists = new DownloadLists(manifest, new ApiClient.ApiClient(baseUrl));
            lists.CreateVersionsList();
            lists.CreateDatabasesList();
            return lists;
        }

        [Fact]
        public void ListsComeFromTheApiAndFromFtpWhenTheApiIsDown()
        {
            using (new TempWorkingDirectory())
            {
                // A null API client gives the FTP-only reference lists that the API results are
                // compared with.
                var viaFtp = new DownloadLists(new Manifest { Config = Repo.LoadShippedConfig() }, null);
                viaFtp.CreateVersionsList();
                viaFtp.CreateDatabasesList();

                var viaApi = Lists(new Manifest { Config = Repo.LoadShippedConfig() }, "http://127.0.0.1:8089/");
                Assert.False(viaApi.ApiConnectionFailed || viaApi.FtpConnectionFailed);
                Assert.True(viaApi.VersionsListCreatedSuccess && viaApi.DatabaseListCreatedSuccess);
                // Versions are compared in their returned order, each as file name joined with
                // size; databases are sorted first, so only their content has to match.
                Assert.Equal(viaFtp.VersionenList.Select(v => v.FileName + v.Size), viaApi.VersionenList.Select(v => v.FileName + v.Size));
                Assert.Equal(viaFtp.DatabaseList.Select(d => d.ProductName + d.FileVersionNumber + d.Size).OrderBy(x => x),
                    viaApi.DatabaseList.Select(d => d.ProductName + d.FileVersionNumber + d.Size).OrderBy(x => x));

                var manifestDown = new Manifest { Config = Repo.LoadShippedConfig() };
                // Nothing answers at this address. The asserts expect the API failure to be
                // recorded, UseApi to be switched off in the manifest and both lists to be filled
                // from FTP instead.
                var apiDown = Lists(manifestDown, "http://127.0.0.1:9/");
                Assert.True(apiDown.ApiConnectionFailed);
                Assert.False(manifestDown.Config.Api.UseApi);
                Assert.False(apiDown.FtpConnectionFailed);
                Assert.True(apiDown.VersionsListCreatedSuccess && apiDown.DatabaseListCreatedSuccess);
                // For the fallback only the number of versions is compared, not the entries.
                Assert.Equal(viaFtp.VersionenList.Count, apiDown.VersionenList.Count);
            }
        }

        [Fact]
        public void ProductPageTakesTheToolFromTheApiIntoTheManifest()
        {
            using (new TempWorkingDirectory())
            {
                var manifest = new Manifest { Config = Repo.LoadShippedConfig() };
                manifest.Config.Api.UseApi = true;
                // The page is a UI control, so it is built and waited on inside Ui.Run.
                Ui.Run(() =>
                {
                    using (var page = new UcProductSelection(manifest, new GuardUcProductSelection(), new ApiClient.ApiClient(manifest.Config.Api.BaseUrl)))
                    {
                        // The version combo gets a value once the API data has loaded; only then
                        // is the manifest built from the page.
                        Assert.True(Ui.WaitFor(() => Ui.Field<GridLookUpEdit>(page, "CboVersion").EditValue != null));
                        // CreateManifest must carry the tool's file name, as found through the
                        // API, into InstallerFiles.
                        Assert.Equal("7za.exe", page.CreateManifest().InstallerFiles.PortableSevenZip.FileName);
                    }
                });
            }
        }

        [Fact]
        public void ApiFindsTheToolAndDownloadsThePackage()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var api = new ApiClient.ApiClient("http://127.0.0.1:8089");
                // CreateThirdPartyTools fills MyThirdPartyToolsContainer and records its outcome
                // in DatabaseConnectionStatus.
                api.CreateThirdPartyTools();
                Assert.True(api.DatabaseConnectionStatus.Success);
                Assert.Equal("7za.exe", api.MyThirdPartyToolsContainer.ListThirdPartyTools.First(t => t.ProductName.Equals("7za")).FileName);

                // SortbyDate followed by First picks the first full package in date order.
                var version = api.GetCaptureThisVersions().SortbyDate().First(v => v.IsFull);
                var target = Path.Combine(dir.Path, "Download");
                Assert.True(api.DownloadCaptureThis(version.FullName, version.FileName, target));
                // The downloaded file's length must equal the size the API reported for that
                // version.
                Assert.Equal(version.Size, new FileInfo(Path.Combine(target, version.FileName)).Length);
                // A missing database package makes the download return false instead of throwing.
                Assert.False(api.DownloadPartnerDatenbank("/Datenbanken/fehlt.zip", "fehlt.zip", target));
            }
        }
    }
}
