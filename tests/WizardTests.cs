using System.Collections;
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
                Repo.LoadShippedConfig();
                Ui.Run(() =>
                {
                    using (var main = new Main())
                    {
                        main.Show();
                        var page = Ui.Field<UcProductSelection>(main, "_ucProductSelection");
                        var versions = Ui.Field<GridLookUpEdit>(page, "CboVersion");
                        Assert.True(Ui.WaitFor(() => versions.EditValue is CaptureThisVersion));
                        Assert.Equal("Buchhalter", ((Product)Ui.Field<GridLookUpEdit>(page, "CboProdukt").EditValue).ProductName);
                        Assert.Equal(2, ((IList)Ui.Field<GridLookUpEdit>(page, "CboDatenbank").Properties.DataSource).Count);
                        Assert.Equal("3.2.0", ((CaptureThisVersion)versions.EditValue).FileVersionNumber);

                        var next = Ui.Field<SimpleButton>(main, "NextButton");
                        Assert.True(next.Enabled);
                        next.PerformClick();
                        var target = Ui.Field<UcInstallationTarget>(main, "_ucInstallationTarget");
                        Assert.True(Ui.WaitFor(() => target.Parent != null));
                        Assert.Equal("3.2.0", main.CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileVersionNumber);
                    }
                });
            }
        }
    }
}
