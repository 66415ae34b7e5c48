/*
 * Runs the Main form end to end for two ways other than a plain local install. The first downloads
 * for another computer and then installs on this one from the exported manifest; the second
 * restores onto an external SQL server, where the database appears only once it is restored by
 * hand. Private controls are reached by name with Ui.Field, and Ui.WaitFor polls until a page is
 * shown, a file appears or a count changes. Each test drops the database it created, named after a
 * random client or a fresh SqlStandIn name.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.WinForm.Forms;
using valreza.Installer.WinForm.Forms.UserControls;
using valreza.Installer.WinForm.Events;
using Xunit;

namespace valreza.Installer.Tests
{
    public class OtherWaysTests
    {
        /// <summary>
        /// A page counts as shown when its control has a parent.
        /// </summary>
        private static bool Shows(Main main, string page) => Ui.Field<Control>(main, page).Parent != null;

        /// <summary>
        /// Fills the SQL page with server authentication and the sa login; the server defaults to
        /// SqlStandIn.Server.
        /// </summary>
        private static void FillSqlPage(Main main, string password, string server = SqlStandIn.Server)
        {
            var sql = Ui.Field<UcSqlConnection>(main, "_ucSqlConnection");
            Ui.Field<TextEdit>(sql, "TxtSqlServerInstanceName").Text = server;
            Ui.Field<CheckEdit>(sql, "RadioServerAuth").Checked = true;
            Ui.Field<TextEdit>(sql, "TxtSqlAdminLoginName").Text = "sa";
            Ui.Field<TextEdit>(sql, "TxtSqlAdminLoginPassword").Text = password;
        }

        [Fact]
        public void DownloadForAnotherComputerThenInstallWithItsManifest()
        {
            using (var dir = new TempWorkingDirectory())
            {
                Repo.LoadShippedConfig();
                var install = Path.Combine(dir.Path, "valreza");
                // A random six-character suffix keeps the client name, and the database named
                // after it, apart from earlier runs.
                var name = "Extern_" + Guid.NewGuid().ToString("N").Substring(0, 6);
                Ui.Run(() =>
                {
                    var main = new Main();
                    main.Show();
                    var next = Ui.Field<SimpleButton>(main, "NextButton");
                    var product = Ui.Field<UcProductSelection>(main, "_ucProductSelection");
                    // The version list must have loaded before Next can move on.
                    Assert.True(Ui.WaitFor(() => Ui.Field<GridLookUpEdit>(product, "CboVersion").EditValue != null));
                    next.PerformClick();
                    Assert.True(Ui.WaitFor(() => Shows(main, "_ucInstallationTarget")));
                    var target = Ui.Field<UcInstallationTarget>(main, "_ucInstallationTarget");
                    Ui.Field<TextEdit>(target, "TxtKundenName").Text = name;
                    Ui.Field<TextEdit>(target, "TxtCaptureThisInstallPath").Text = install;
                    Ui.Field<CheckEdit>(target, "CbExternalInstallation").Checked = true;
                    next.PerformClick();
                    Assert.True(Ui.WaitFor(() => Shows(main, "_ucSqlConnection")));
                    // the SQL test is skipped for a download for another computer
                    FillSqlPage(main, "nicht geprueft");
                    // Armed before the click that makes this message box appear, so the run is not
                    // held up by it.
                    Ui.CloseWhenShown("Externer Download");
                    next.PerformClick();
                    // The external run ends with the exported manifest; up to 60 seconds are
                    // allowed for the download before it.
                    Assert.True(Ui.WaitFor(() => File.Exists("CaptureThisManifest.json"), 60));
                    main.Dispose();
                });

                var exported = JObject.Parse(File.ReadAllText("CaptureThisManifest.json"));
                Assert.True((bool)exported["ExternerDownload"]);
                // The unchecked SQL password is exported exactly as typed.
                Assert.Equal("nicht geprueft", (string)exported["SqlData"]["AdminLoginPassword"]);
                var download = Path.Combine(Application.StartupPath, "Download");
                // The package named in the manifest must lie in the Download folder under
                // Application.StartupPath, not under the temp directory.
                Assert.True(File.Exists(Path.Combine(download, (string)exported["InstallerFiles"]["CurrentCaptureThisVersion"]["FileName"])));

                Ui.Run(() =>
                {
                    var main = new Main();
                    main.Show();
                    var next = Ui.Field<SimpleButton>(main, "NextButton");
                    // The second Main picks up the exported manifest, marks it external and opens
                    // on the installation-target page.
                    Assert.True(main.CaptureThisManifest.ExternesManifest);
                    Assert.True(Shows(main, "_ucInstallationTarget"));
                    var target = Ui.Field<UcInstallationTarget>(main, "_ucInstallationTarget");
                    Assert.True(Ui.Field<Control>(target, "LblExternalDownloadEnabled").Visible);
                    // Both step picture boxes must carry an image.
                    Assert.NotNull(Ui.Field<PictureBox>(main, "PbProductSelection").Image);
                    Assert.NotNull(Ui.Field<PictureBox>(main, "PbDownload").Image);

                    // Back on this first page stays here
                    Ui.Field<SimpleButton>(main, "BtnBackward").PerformClick();
                    Assert.True(Shows(main, "_ucInstallationTarget"));

                    // The result is ignored; the click follows after at most 5 seconds whether or
                    // not Next is enabled by then.
                    Ui.WaitFor(() => next.Enabled, 5);
                    next.PerformClick();
                    Assert.True(Ui.WaitFor(() => Shows(main, "_ucSqlConnection")));
                    // this machine's server named by its address and port is no external server
                    FillSqlPage(main, SqlStandIn.SaPassword, "127.0.0.1,1433");
                    next.PerformClick();
                    // The run may show any of these pages first after the SQL page, so all three
                    // are accepted.
                    Assert.True(Ui.WaitFor(() => Shows(main, "_ucExtract") || Shows(main, "_ucWindowsTask") || Shows(main, "_ucRestoreDatabase"), 60));
                    Assert.Equal(SqlStandIn.SaPassword, main.CaptureThisManifest.SqlData.AdminLoginPassword);
                    Assert.False(main.CaptureThisManifest.SqlData.ExternalSqlServer);
                    // Up to 120 seconds are allowed for the whole install to reach the finish
                    // page.
                    Assert.True(Ui.WaitFor(() => Shows(main, "_ucFinish"), 120));
                    main.Dispose();
                });
                Assert.True(File.Exists(Path.Combine(install, "Client", "LearningTool.exe")));
                var core = new SqlCore.SqlCore();
                core.SetSqlInstanceAndAdminLogin(SqlStandIn.Server, false, "sa", SqlStandIn.SaPassword);
                // The new database, the prefix plus the client name, must be online; it is dropped
                // afterwards so the next run starts clean.
                Assert.Equal("ONLINE", core.SqlDatabaseTasks.GetDatabaseState("VALREZA_" + name));
                core.SqlDatabaseTasks.DropDatabase("VALREZA_" + name);
            }
        }

        [Fact]
        public void ExternalSqlServerWaitsForTheDatabaseAndFinishesOnce()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var core = new SqlCore.SqlCore();
                core.SetSqlInstanceAndAdminLogin(SqlStandIn.Server, false, "sa", SqlStandIn.SaPassword);
                var database = SqlStandIn.NewDatabaseName();
                // ExternalSqlServer is set with the server name sqlhost, while core itself
                // connects to SqlStandIn.Server; the asserts below expect the page to wait for the
                // database rather than create it.
                var manifest = new Manifest
                {
                    Config = Repo.LoadShippedConfig(),
                    NameOfAssistant = database.Substring("VALREZA_".Length),
                    CaptureThisInstallPath = dir.Path,
                    SqlData = new SqlData
                    {
                        ServerInstanceName = "sqlhost", DataBase = database, AdminLoginName = "sa", AdminLoginPassword = SqlStandIn.SaPassword,
                        CtLoginName = "valreza_ct", CtLoginPassword = "Valreza!Ct1", ExternalSqlServer = true
                    }
                };
                manifest.InstallerFiles.CurrentPreparedProductDatabase.ProductName = "Buchhalter";
                // Counts RestoreDatabaseEvent raises, incremented with Interlocked so that a raise
                // from any thread is counted.
                var events = 0;
                Ui.Run(() =>
                {
                    // the guide was shown already, as on the re-entry after a timeout
                    new SqlSelfInstallGuide().Dispose();
                    var page = new UcRestoreDatabase(manifest, core);
                    page.RestoreDatabaseEvent += (s, e) => Interlocked.Increment(ref events);
                    // The page is hosted on a shown form so that it has a parent and a handle
                    // while it waits.
                    var form = new Form();
                    form.Controls.Add(page);
                    form.Show();
                    // Main starts the page from the Windows Task page's event, on the UI thread
                    page.CreateDatabase();
                    // A condition of false just keeps the UI running for 3 seconds; no event may
                    // be raised while the database is missing.
                    Ui.WaitFor(() => false, 3);
                    Assert.Equal(0, events);

                    // the database is restored by hand on the server
                    var backup = SqlStandIn.WriteBackup(Path.Combine(dir.Path, "bak"));
                    // The restore is done directly on the server; the waiting page has to notice
                    // the new database on its own.
                    Assert.True(core.SqlDatabaseTasks.RestoreDatabase(database, Path.Combine(dir.Path, "db"), backup));
                    Assert.True(Ui.WaitFor(() => events > 0, 30));
                    // A further 3 seconds give any second raise the chance to arrive before the
                    // count is checked.
                    Ui.WaitFor(() => false, 3);
                    form.Dispose();
                });
                // The page must finish exactly once.
                Assert.Equal(1, events);
                // The page must have made the valreza_ct login a db_owner of the restored
                // database, for which IS_ROLEMEMBER returns 1.
                Assert.Equal(1L, Convert.ToInt64(core.SqlDatabaseTasks.GetScalar($"USE [{database}]; SELECT IS_ROLEMEMBER('db_owner', 'valreza_ct')")));
                core.SqlDatabaseTasks.DropDatabase(database);
            }
        }
    }
}
