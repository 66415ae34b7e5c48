/*
 * Covers the helpers around configuration and downloads: the shipped config, the FTP download
 * lists and file download, the manifest's JSON round trip and customer-name normalisation. Config
 * comes from Repo.LoadShippedConfig and is wrapped in a Manifest. DownloadLists built with a null
 * API client reads only from FTP, and its entries then feed FtpDownloadFiles. The tests that touch
 * files run inside a TempWorkingDirectory, since the manifest is written to the working directory
 * under a fixed name.
 */
using System;
using System.IO;
using System.Linq;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Helper.Download;
using valreza.Installer.Helper.Ftp;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using Xunit;

namespace valreza.Installer.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ShippedConfigPointsAtThisMachine()
        {
            using (new TempWorkingDirectory())
            {
                var config = Repo.LoadShippedConfig();
                // The other tests build lists without an API client and expect FTP on this
                // machine, which is what these values set.
                Assert.Equal("127.0.0.1", config.Ftp.Server);
                Assert.False(config.Api.UseApi);
                Assert.Equal("/Versionen", config.FtpPath.CaptureThisPath.Single().Path);
                Assert.Single(config.Task.WindowsTask);
                Assert.Equal("VALREZA_", config.DatenBank.DatabasePrefix);
            }
        }

        [Fact]
        public void DownloadListsReadTheFtpServer()
        {
            using (new TempWorkingDirectory())
            {
                var manifest = new Manifest { Config = Repo.LoadShippedConfig() };
                var lists = new DownloadLists(manifest, null);
                lists.CreateVersionsList();
                lists.CreateDatabasesList();
                Assert.True(lists.VersionsListCreatedSuccess && lists.DatabaseListCreatedSuccess);
                Assert.False(lists.FtpConnectionFailed);
                // Versions come back newest first, 3.2.0 then 3.1.0; databases are sorted before
                // comparing, so their order is left open.
                Assert.Equal(new[] { "3.2.0", "3.1.0" }, lists.VersionenList.Select(v => v.FileVersionNumber));
                Assert.True(lists.VersionenList.All(v => v.IsFull && v.Size > 0 && v.FilePath == "/Versionen"));
                Assert.Equal(new[] { "3.0.0", "3.2.0" }, lists.DatabaseList.Select(d => d.FileVersionNumber).OrderBy(v => v));
                Assert.True(lists.DatabaseList.All(d => d.ProductName == "Buchhalter" && d.Size > 0));

                // Nothing answers on port 2, so both lists must fail and the FTP failure must be
                // recorded.
                manifest.Config.Ftp.Port = "2";
                var down = new DownloadLists(manifest, null);
                down.CreateVersionsList();
                down.CreateDatabasesList();
                Assert.True(down.FtpConnectionFailed);
                Assert.False(down.VersionsListCreatedSuccess || down.DatabaseListCreatedSuccess);
            }
        }

        [Fact]
        public void FtpDownloadFetchesAPackageAndThrowsForAMissingOne()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var config = Repo.LoadShippedConfig();
                var manifest = new Manifest { Config = config };
                var lists = new DownloadLists(manifest, null);
                lists.CreateVersionsList();
                // The first listed version is downloaded, and its file length is compared with the
                // listed size.
                var version = lists.VersionenList.First();

                var ftp = new FtpDownloadFiles(config.Ftp.User, config.Ftp.Password, config.Ftp.Server);
                var target = Path.Combine(dir.Path, "Download");
                ftp.FtpDownloadFile(version.FilePath, version.FileName, target);
                Assert.Equal(version.Size, new FileInfo(Path.Combine(target, version.FileName)).Length);

                // A missing file throws and leaves no partial file in the target folder.
                Assert.ThrowsAny<Exception>(() => ftp.FtpDownloadFile("/Versionen", "fehlt.zip", target));
                Assert.False(File.Exists(Path.Combine(target, "fehlt.zip")));
            }
        }

        [Fact]
        public void ManifestSurvivesExportAndImport()
        {
            using (new TempWorkingDirectory())
            {
                var manifest = new Manifest
                {
                    Config = Repo.LoadShippedConfig(),
                    NameOfAssistant = "Demo_1",
                    SelectedProduct = "Buchhalter",
                    CaptureThisInstallPath = "/tmp/valreza",
                    DownloadPath = "Download",
                    ExternerDownload = true,
                    CurrentStep = EnumStep.Download,
                    SqlData = new SqlData { ServerInstanceName = "(local)", DataBase = "VALREZA_Demo_1", AdminLoginName = "sa", AdminLoginPassword = "pw", CtLoginName = "valreza_ct" },
                    ServiceUser = { Name = "vm\\svc", Password = "geheim" }
                };
                // The version is built from a file name split on underscores, a folder and a size
                // of 42; FullName must come back as folder, slash and file name.
                manifest.InstallerFiles.CurrentCaptureThisVersion = new CaptureThisVersion("CaptureThis!_3.2.0_20240115_143000_R4711_Full.zip", "/Versionen", '_', 42) { Download = true };

                // ExportManifest writes CaptureThisManifest.json into the working directory, and
                // GetManifest reads it back from there.
                ConvertManifest.ExportManifest(manifest);
                Assert.True(File.Exists("CaptureThisManifest.json"));
                var back = ConvertManifest.GetManifest();

                Assert.Equal("Demo_1", back.NameOfAssistant);
                // ProfilName is not set in the initializer but must come back as Demo_1, derived
                // from NameOfAssistant.
                Assert.Equal("Demo_1", back.ProfilName);
                Assert.Equal("/tmp/valreza", back.CaptureThisInstallPath);
                Assert.True(back.ExternerDownload);
                Assert.Equal(EnumStep.Download, back.CurrentStep);
                Assert.Equal("VALREZA_Demo_1", back.SqlData.DataBase);
                // The service account password is kept through export and import.
                Assert.Equal("geheim", back.ServiceUser.Password);
                Assert.Equal("127.0.0.1", back.Config.Ftp.Server);
                var version = back.InstallerFiles.CurrentCaptureThisVersion;
                Assert.Equal(42, version.Size);
                Assert.True(version.Download);
                Assert.Equal("/Versionen/CaptureThis!_3.2.0_20240115_143000_R4711_Full.zip", version.FullName);
            }
        }

        [Fact]
        public void CustomerNameIsNormalizedOnceAndForAll()
        {
            // Umlauts become ae and oe, spaces become underscores and the & is dropped: 'Müller
            // Spedition & Söhne' gives Mueller_Spedition__Soehne, the double underscore coming
            // from the spaces on both sides of the &.
            var once = CustomerNameNormalisation.NormalizeCustomerName("Müller Spedition & Söhne");
            Assert.Equal("Mueller_Spedition__Soehne", once);
            // Normalising an already normalised name leaves it unchanged.
            Assert.Equal(once, CustomerNameNormalisation.NormalizeCustomerName(once));
            // ProfilName turns 'Demo 1!' into Demo1, dropping the space as well as the !, while
            // NormalizeCustomerName turns spaces into underscores.
            Assert.Equal("Demo1", new Manifest { NameOfAssistant = "Demo 1!" }.ProfilName);
        }
    }
}
