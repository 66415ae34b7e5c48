/*
 * Installs the Windows services from the Server folder under the install path with the SQL
 * settings from the manifest, shows progress in a bar and reports the finished step to the wizard.
 * StartInstallServices shows the bar, sets its maximum to the step count and starts
 * InstallServices, which validates the settings and runs ServiceController.Install on a worker
 * thread. Progress reports come back to the UI thread through Progress<int>. Only when the install
 * returns without an exception is ClosedCaptureThisDiensteEvent raised with the CtServices step
 * marked checked; failures are handled and logged instead.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.Services;
using valreza.Installer.Services.GroupPolicyObjectController;
using valreza.Installer.WinForm.Events;
using DevExpress.XtraEditors;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public class UcServiceInstall : UserControl
    {
        private static readonly ILog Log = LogManager.GetLogger("UcServiceInstall");
        /// <summary>
        /// Used as the bar's Maximum, so progress reports from 1 to 9 move it.
        /// </summary>
        private const int ServiceProcessSteps = 9;

        #region Public Constructor

        public UcServiceInstall(Manifest captureThisManifest)
        {
            // A failure while building the control is only logged here, not passed to
            // ExceptionHandler, and the caller still gets an instance.
            try
            {
                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        #endregion

        #region Events and Delegates

        protected virtual void OnClosedCaptureThisDiensteEvent(TabChangeEvent e)
        {
            ClosedCaptureThisDiensteEvent?.Invoke(this, e);
        }

        #endregion

        #region Public Properties

        public Manifest CaptureThisManifest { get; }

        #endregion

        #region Public Delegates

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        public event StartEventHandler ClosedCaptureThisDiensteEvent;

        #endregion

        #region Private Functions

        private void RaiseEvent()
        {
            OnClosedCaptureThisDiensteEvent(new TabChangeEvent
            {
                Checked = true,
                Step = EnumStep.CtServices
            });
        }

        #endregion

        public void StartInstallServices()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PbServiceStatus.Visible = true;
                PbServiceStatus.Maximum = ServiceProcessSteps;
                // InstallServices is async void and returns at its first await, so the cursor
                // below is reset while the services are still installing, and errors raised after
                // that await never reach this catch.
                InstallServices();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
            Cursor.Current = Cursors.Default;
        }

        private async void InstallServices()
        {
            // Progress<int> is created on the UI thread and posts each report back to it, so the
            // bar can be set directly. Values above Minimum up to Maximum are applied. With
            // Maximum 9, reports 1 to 9 move the bar and 0 is dropped.
            var progress = new Progress<int>(percent =>
            {
                try
                {
                    if (PbServiceStatus.Minimum < percent && percent <= PbServiceStatus.Maximum)
                    {
                        PbServiceStatus.Value = percent;
                    }
                }
                catch (Exception e)
                {
                    LoggingInstaller.LogError(e, Log);
                }
            });

            try
            {
                // Path.Combine adds the separator only when needed, unlike the string joins in the
                // other steps.
                var serverPath = System.IO.Path.Combine(CaptureThisManifest.CaptureThisInstallPath, "Server");
                var server = CaptureThisManifest.SqlData.ServerInstanceName;
                var dataBase = CaptureThisManifest.SqlData.DataBase;
                var ctSqlUser = CaptureThisManifest.SqlData.CtLoginName;
                var ctSqlPassword = CaptureThisManifest.SqlData.CtLoginPassword;

                // All five values are checked before anything is installed, so a check that throws
                // skips the install and the event.
                Checker.StringParameter(serverPath);
                Checker.StringParameter(server);
                Checker.StringParameter(dataBase);
                Checker.StringParameter(ctSqlUser);
                Checker.StringParameter(ctSqlPassword);
                LoggingInstaller.LogDebug("InstallServices", Log);

                // The account overload is used only when both name and password are non-empty;
                // otherwise the shorter overload is called without an account.
                if (!string.IsNullOrEmpty(CaptureThisManifest.ServiceUser.Name) && !string.IsNullOrEmpty(CaptureThisManifest.ServiceUser.Password))
                {
                    // This call runs on the UI thread before the await, so it finishes before the
                    // install starts.
                    GrantUserLogOnAsAService.Run(CaptureThisManifest.ServiceUser.Name);
                    // The install runs on a worker thread; the progress object it gets still posts
                    // its reports to the UI thread.
                    await Task.Run(() => ServiceController.Install(serverPath, progress, server, dataBase, ctSqlUser, ctSqlPassword, "8732", Environment.MachineName, CaptureThisManifest.ServiceUser.Name, CaptureThisManifest.ServiceUser.Password));
                }
                else
                {
                    await Task.Run(() => ServiceController.Install(serverPath, progress, server, dataBase, ctSqlUser, ctSqlPassword, "8732", Environment.MachineName));
                }

                // Reached only after the awaited install finished without throwing, and back on
                // the UI thread, so the handlers run there.
                RaiseEvent();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        #region Component Designer generated code

        private Panel PlHeader;
        private LabelControl LblHeaderline;
        private Panel PlMain;
        private ProgressBar PbServiceStatus;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PlHeader = new Panel();
            LblHeaderline = new LabelControl();
            PlMain = new Panel();
            PbServiceStatus = new ProgressBar();
            PlHeader.SuspendLayout();
            PlMain.SuspendLayout();
            SuspendLayout();
            // 
            // PlHeader
            // 
            PlHeader.Controls.Add(LblHeaderline);
            PlHeader.Dock = DockStyle.Top;
            PlHeader.Location = new Point(0, 0);
            PlHeader.Name = "PlHeader";
            PlHeader.Size = new Size(638, 33);
            PlHeader.TabIndex = 9;
            // 
            // LblHeaderline
            // 
            LblHeaderline.Appearance.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblHeaderline.Appearance.Options.UseFont = true;
            LblHeaderline.Location = new Point(3, 0);
            LblHeaderline.Name = "LblHeaderline";
            LblHeaderline.Size = new Size(204, 29);
            LblHeaderline.TabIndex = 2;
            LblHeaderline.Text = "VALREZA Dienste";
            // 
            // PlMain
            // 
            PlMain.Controls.Add(PbServiceStatus);
            PlMain.Dock = DockStyle.Fill;
            PlMain.Location = new Point(0, 0);
            PlMain.Name = "PlMain";
            PlMain.Size = new Size(638, 572);
            PlMain.TabIndex = 10;
            // 
            // PbServiceStatus
            // 
            PbServiceStatus.Location = new Point(235, 245);
            PbServiceStatus.Name = "PbServiceStatus";
            PbServiceStatus.Size = new Size(116, 38);
            PbServiceStatus.TabIndex = 16;
            PbServiceStatus.Visible = false;
            // 
            // UcCaptureThisDienste
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PlHeader);
            Controls.Add(PlMain);
            Name = "UcCaptureThisDienste";
            Size = new Size(638, 572);
            PlHeader.ResumeLayout(false);
            PlHeader.PerformLayout();
            PlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
