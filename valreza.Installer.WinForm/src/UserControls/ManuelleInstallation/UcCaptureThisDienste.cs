/*
 * Shows a wizard page that installs the CaptureThis! services and reports when that step is done.
 * StartInstallServices shows the progress bar and starts InstallServices. InstallServices reads
 * the install path and SQL login data from the manifest, checks them, and runs
 * ServiceController.Install on a worker task. Progress reports from that task come back through a
 * Progress<int> and move the bar. When the install returns without an exception,
 * ClosedCaptureThisDiensteEvent fires with Step InstallCaptureThisDienste; when it throws, the
 * exception is handled and logged and no event fires.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.Services.GroupPolicyObjectController;
using valreza.Installer.WinForm.Events;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public partial class UcCaptureThisDienste : UserControl
    {
        /// <summary>
        /// Used as the progress bar Maximum, so reports from 1 to 9 are shown and a report of 9
        /// fills the bar.
        /// </summary>
        private const int ServiceProcessSteps = 9;

        private static readonly ILog Log = LogManager.GetLogger("UcCaptureThisDienste");
        
        public Manifest CaptureThisManifest { get; }
        
        public UcCaptureThisDienste(Manifest captureThisManifest)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void RaiseEvent()
        {
            OnClosedCaptureThisDiensteEvent(new TabChangeEvent { Checked = true, Step = EnumStep.InstallCaptureThisDienste });
        }
        
        public void StartInstallServices()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PbServiceStatus.Visible = true;
                PbServiceStatus.Maximum = ServiceProcessSteps;
                InstallServices();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
            // InstallServices is async void and hands control back here at its first await, so the
            // cursor is reset while the install may still be running on the worker task.
            Cursor.Current = Cursors.Default;
        }

        private async void InstallServices()
        {
            try
            {
                // The Progress<int> is created here on the UI thread, so it posts each report back
                // to that thread and the handler can set the bar directly while Install runs
                // inside Task.Run.
                var progress = new Progress<int>(percent =>
                {
                    try
                    {
                        // Values above Minimum up to Maximum are set. With Minimum 0 and Maximum 9,
                        // reports 1 to 9 move the bar, and 0 or anything outside is ignored.
                        if (PbServiceStatus.Minimum < percent && percent <= PbServiceStatus.Maximum)
                        {
                            PbServiceStatus.Value = percent;
                        }
                    }
                    catch (Exception ex)
                    {
                        LoggingInstaller.LogError(ex, Log);
                    }
                });

                // Services are installed from the Server subfolder of the manifest's install path,
                // for example C:\CT becomes C:\CT\Server.
                var path = Path.Combine(CaptureThisManifest.CaptureThisInstallPath, "Server");
                var server = CaptureThisManifest.SqlData.ServerInstanceName;
                var dataBase = CaptureThisManifest.SqlData.DataBase;
                var ctSqlUser = CaptureThisManifest.SqlData.CtLoginName;
                var ctSqlPassword = CaptureThisManifest.SqlData.CtLoginPassword;
                
                // If one of these checks throws, the catch below handles it, Install is never
                // called and no step event is raised.
                Checker.StringParameter(path);
                Checker.StringParameter(server);
                Checker.StringParameter(dataBase);
                Checker.StringParameter(ctSqlUser);
                Checker.StringParameter(ctSqlPassword);
                
                LoggingInstaller.LogDebug(nameof(InstallServices), Log);

                // The service account is used only when both its name and password are non-empty.
                // It is first given the log-on-as-a-service right and then passed to Install;
                // otherwise Install is called without account arguments.
                if (!string.IsNullOrEmpty(CaptureThisManifest.ServiceUser.Name) && !string.IsNullOrEmpty(CaptureThisManifest.ServiceUser.Password))
                {
                    GrantUserLogOnAsAService.Run(CaptureThisManifest.ServiceUser.Name);
                    await Task.Run(() => Services.ServiceController.Install(path, progress, 
                        server, dataBase, ctSqlUser, ctSqlPassword, "8732", Environment.MachineName,
                        CaptureThisManifest.ServiceUser.Name, CaptureThisManifest.ServiceUser.Password));
                }
                else
                {
                    await Task.Run(() => Services.ServiceController.Install(path, progress,
                        server, dataBase, ctSqlUser, ctSqlPassword, "8732", Environment.MachineName));
                }
                // Reached only after the awaited install finishes without throwing. The
                // continuation runs back on the UI thread, so handlers of the event run there as
                // well.
                RaiseEvent();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public event StartEventHandler ClosedCaptureThisDiensteEvent;

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        protected virtual void OnClosedCaptureThisDiensteEvent(TabChangeEvent e)
        {
            ClosedCaptureThisDiensteEvent?.Invoke(this, e);
        }
    }
}
