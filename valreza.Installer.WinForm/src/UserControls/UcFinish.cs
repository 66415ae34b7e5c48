/*
 * Final installer page that shows a success message, reports whether the start checkbox is still
 * ticked, and opens the Windows Task Scheduler console on request. Exceptions in the constructor
 * and the button handler are logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using valreza.Installer.Helper;
using log4net;
using valreza.Installer.Logging;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    /// <inheritdoc />
    public partial class UcFinish : UserControl
    {
        public UcFinish(Helper.Manifest.Manifest captureThisManifest)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ex.LogError(Log);
            }
        }


        public bool StartCaptureThis()
        {
            // The designer sets this checkbox to true, so the result is true unless the user
            // clears it.
            return CbStartCaptureThis.Checked;
        }

        #region Private Methoden

        private void BtnOpenWindowsTask_Click(object sender, EventArgs e)
        {
            try
            {
                // Path and snap-in file name are passed separately.
                var programmStarter = new ClsExe(@"C:\WINDOWS\SYSTEM32\", "taskschd.msc");
                programmStarter.StartExe();
            }
            catch (Exception ex)
            {
                ex.LogError(Log);
            }
        }

        #endregion
    }
}
