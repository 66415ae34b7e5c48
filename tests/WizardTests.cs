/*
 * Drives the installer's Main wizard through Ui.Run on the single UI thread, with the shipped
 * CaptureThisConfig.json copied into a fresh working directory. Controls are reached by their
 * private field names through Ui.Field and set as a user would, while Ui.WaitFor pumps messages as
 * pages load in the background. The first test checks the lists on the product page. The second
 * walks every page to the end, then checks the unpacked files, the scheduled task, the database
 * and the programs that were started.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.WinForm.Forms;
using valreza.Installer.WinForm.Forms.UserControls;
using Xunit;

namespace valreza.Installer.Tests
{
    public class WizardTests
    {
        [Fact]
        public void WizardStartsOnTheProductPageWithTheFtpLists()
        {
            using (new TempWorkingDirectory())
            {
                // The config must be copied before Main is created, since the loader reads it from
                // the working directory that TempWorkingDirectory just set.
                Repo.LoadShippedConfig();
                Ui.Run(() =>
                {
                    using (var main = new Main())
                    {
                        main.Show();
                        var page = Ui.Field<UcProductSelection>(main, "_ucProductSelection");
                        var versions = Ui.Field<GridLookUpEdit>(page, "CboVersion");
                        // The lists fill in the background; waiting for a CaptureThisVersion in
                        // EditValue ensures the other lists are read only after loading, when
                        // Buchhalter is preselected, two databases are offered and 3.2.0 is
                        // chosen.
                        Assert.True(Ui.WaitFor(() => versions.EditValue is CaptureThisVersion));
                        Assert.Equal("Buchhalter", ((Product)Ui.Field<GridLookUpEdit>(page, "CboProdukt").EditValue).ProductName);
                        Assert.Equal(2, ((IList)Ui.Field<GridLookUpEdit>(page, "CboDatenbank").Properties.DataSource).Count);
                        Assert.Equal("3.2.0", ((CaptureThisVersion)versions.EditValue).FileVersionNumber);

                        var next = Ui.Field<SimpleButton>(main, "NextButton");
                        Assert.True(next.Enabled);
                        // Next moves on to the installation target page, seen as its control
                        // gaining a parent, and copies the chosen version into the manifest.
                        next.PerformClick();
                        var target = Ui.Field<UcInstallationTarget>(main, "_ucInstallationTarget");
                        Assert.True(Ui.WaitFor(() => target.Parent != null));
                        Assert.Equal("3.2.0", main.CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileVersionNumber);
                    }
                });
            }
        }
    
        [Fact]
        public void FullInstallationRunsThroughEveryPage()
        {
            using (var dir = new TempWorkingDirectory())
            {
                Repo.LoadShippedConfig();
                var install = Path.Combine(dir.Path, "valreza");
                var runs = Path.Combine(dir.Path, "runs.log");
                var name = "Lauf " + Guid.NewGuid().ToString("N").Substring(0, 6);
                // The profile name is the customer name with its space turned into an underscore;
                // the database is later expected as VALREZA_ plus that profile.
                var profil = name.Replace(" ", "_");
                // VALREZA_TASKS_ROOT sends the scheduled task into the test folder, and
                // VALREZA_PRODUCT_LOG collects the command lines of the programs the installer
                // starts; both are cleared in finally.
                Environment.SetEnvironmentVariable("VALREZA_TASKS_ROOT", Path.Combine(dir.Path, "tasks"));
                Environment.SetEnvironmentVariable("VALREZA_PRODUCT_LOG", runs);
                try
                {
                    // every page touches its controls on the window's thread only
                    Control.CheckForIllegalCrossThreadCalls = true;
                    // Main is not wrapped in using here, because the final Next click closes the
                    // window itself, which the last wait inside checks.
                    Ui.Run(() =>
                    {
                        var main = new Main();
                        main.Show();
                        var next = Ui.Field<SimpleButton>(main, "NextButton");
                        // A page counts as shown once its user control has been placed into a
                        // parent.
                        bool Shows(string page) => Ui.Field<Control>(main, page).Parent != null;

                        // 0 Produktauswahl
                        var product = Ui.Field<UcProductSelection>(main, "_ucProductSelection");
                        Assert.True(Ui.WaitFor(() => Ui.Field<GridLookUpEdit>(product, "CboVersion").EditValue != null));
                        next.PerformClick();
                        Assert.True(Ui.WaitFor(() => Shows("_ucInstallationTarget")));
                        Assert.Equal("Buchhalter", main.CaptureThisManifest.SelectedProduct);

                        // 1 Installationsziel: an empty name keeps Next off
                        var target = Ui.Field<UcInstallationTarget>(main, "_ucInstallationTarget");
                        // Next is read right after each assignment, so the page must update Next
                        // within the text change itself: empty name means off, a name means on.
                        Ui.Field<TextEdit>(target, "TxtKundenName").Text = "";
                        Ui.Field<TextEdit>(target, "TxtCaptureThisInstallPath").Text = install;
                        Assert.False(next.Enabled);
                        Ui.Field<TextEdit>(target, "TxtKundenName").Text = name;
                        Assert.True(next.Enabled);
                        next.PerformClick();
                        Assert.True(Ui.WaitFor(() => Shows("_ucSqlConnection")));
                        Assert.Equal(profil, main.CaptureThisManifest.ProfilName);
                        Assert.Equal(install, main.CaptureThisManifest.CaptureThisInstallPath);

                        // 2 SQL Server: a wrong password shows the error panel
                        var sql = Ui.Field<UcSqlConnection>(main, "_ucSqlConnection");
                        Ui.Field<TextEdit>(sql, "TxtSqlServerInstanceName").Text = SqlStandIn.Server;
                        Ui.Field<CheckEdit>(sql, "RadioServerAuth").Checked = true;
                        Ui.Field<TextEdit>(sql, "TxtSqlAdminLoginName").Text = "sa";
                        Ui.Field<TextEdit>(sql, "TxtSqlAdminLoginPassword").Text = "falsch";
                        // With the wrong password the wizard stays on this page and shows the
                        // status button and error number 18456. The right password and a second
                        // click let it continue.
                        next.PerformClick();
                        Assert.True(Ui.WaitFor(() => Ui.Field<Control>(sql, "BtnShowSqlCoreStatus").Visible));
                        Assert.Contains("18456", Ui.Field<Control>(sql, "LblSqlStatusNumber").Text);
                        Ui.Field<TextEdit>(sql, "TxtSqlAdminLoginPassword").Text = SqlStandIn.SaPassword;
                        next.PerformClick();

                        // 3 Download to 9 Dienste run on their own up to 10 Abschluss
                        Assert.True(Ui.WaitFor(() => Shows("_ucFinish"), 120));
                        Assert.Equal("VALREZA_" + profil, main.CaptureThisManifest.SqlData.DataBase);

                        // Next on the finish page ends the wizard; either a disposed or a hidden
                        // window counts.
                        next.PerformClick();
                        Assert.True(Ui.WaitFor(() => main.IsDisposed || !main.Visible));
                    });

                    // 4 Entpacken
                    Assert.True(File.Exists(Path.Combine(install, "Server", "CaptureThis.Updater.exe")));
                    Assert.True(File.Exists(Path.Combine(install, "Client", "LearningTool.exe")));
                    Assert.True(File.Exists(Path.Combine(install, "DB&ST", "Buchhalter.bak")));
                    // No {{ placeholder may remain in the workflow config after unpacking.
                    Assert.DoesNotContain("{{", File.ReadAllText(Path.Combine(install, "Server", "valreza.Workflow.config")));
                    Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "VALREZA " + profil + ".url")));
                    // 5 Windows Task
                    Assert.True(File.Exists(Path.Combine(dir.Path, "tasks", "VALREZA", "VALREZA Updater")));
                    // 6 Datenbank
                    var core = new SqlCore.SqlCore();
                    core.SetSqlInstanceAndAdminLogin(SqlStandIn.Server, false, "sa", SqlStandIn.SaPassword);
                    var database = "VALREZA_" + profil;
                    Assert.Equal("ONLINE", core.SqlDatabaseTasks.GetDatabaseState(database));
                    Assert.True(File.Exists(Path.Combine(install, "Database", database + ".mdf")));
                    // The product's own login valreza_ct must be db_owner of the new database, and
                    // the Profiles and Workflows rows must carry the profile name.
                    Assert.Equal(1L, Convert.ToInt64(core.SqlDatabaseTasks.GetScalar($"USE [{database}]; SELECT IS_ROLEMEMBER('db_owner', 'valreza_ct')")));
                    Assert.Equal(profil, core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 DisplayName FROM [{database}].[dbo].[Profiles]"));
                    Assert.Contains("Storage_" + profil, (string)core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 Storage FROM [{database}].[dbo].[Workflows]"));
                    Assert.True(Directory.Exists(Path.Combine(install, "Workflow1", "Storage_" + profil)));
                    // 7 Updater, 8 Lizenz, 10 Abschluss
                    var started = File.ReadAllLines(runs);
                    // The updater line must end with /autoRun /close. LearningTool.exe may start
                    // only after the window has closed, so it gets its own 20-second wait.
                    Assert.Contains(started, l => l.Contains("CaptureThis.Updater.exe") && l.EndsWith("/autoRun /close"));
                    Assert.Contains(started, l => l.Contains("LicensingTool38.exe"));
                    Assert.True(Ui.WaitFor(() => File.ReadAllText(runs).Contains("LearningTool.exe"), 20));
                    // Dropping the database keeps repeated runs from piling up databases on the
                    // server; this line is reached only when every assertion before it passed.
                    core.SqlDatabaseTasks.DropDatabase(database);
                }
                finally
                {
                    // The cross-thread check is switched off again so that it does not carry over
                    // into other tests in the same process.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    Environment.SetEnvironmentVariable("VALREZA_TASKS_ROOT", null);
                    Environment.SetEnvironmentVariable("VALREZA_PRODUCT_LOG", null);
                }
            }
        }
    }
}
