/*
 * Shows a wizard page that starts the CaptureThis! licensing tool from the Server folder and waits
 * for the user to close it. StartInstallCaptureThisLizenz launches the executable, keeps its
 * Process and starts a timer, and each tick checks whether that process has exited. On exit the
 * timer is disposed and ClosedCaptureThisLizenzEvent fires with Step InstallLizenzTool, so the
 * wizard can move on. Errors while starting the tool or raising the event are handled and logged.
 */
using System;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.WinForm.Events;
using log4net;
using GuardUcCaptureThisLizenz = valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz.GuardUcCaptureThisLizenz;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public partial class UcCaptureThisLizenz : UserControl
    {
        /// <summary>
        /// Polls every 2000 ms whether the licensing tool has exited. Elapsed runs on the UI thread
        /// (SynchronizingObject).
        /// </summary>
        private readonly System.Timers.Timer _checkProcessTimer = new System.Timers.Timer(2000);

        private static readonly ILog Log = LogManager.GetLogger("UcCaptureThisLizenz");

        /// <summary>
        /// Set by StartInstallCaptureThisLizenz and read on every timer tick. The timer is started
        /// only after this field is assigned.
        /// </summary>
        private Process _captureThisLizenzProcess;

        private GuardUcCaptureThisLizenz _currentGuardUc;

        public Manifest CaptureThisManifest { get; }

        public UcCaptureThisLizenz(Manifest captureThisManifest, GuardUcCaptureThisLizenz guardUcCaptureThisLizenz)
        {
            this._currentGuardUc = guardUcCaptureThisLizenz;
            this.CaptureThisManifest = captureThisManifest;
            this.InitializeComponent();
        }

        public void StartInstallCaptureThisLizenz()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Builds the install path followed by \Server; the licensing tool is started from
                // that folder.
                var path = this.CaptureThisManifest.CaptureThisInstallPath + "\\Server";
                Checker.StringParameter(path);
                var commandline = new ClsExe(path, "LicensingTool38.exe", null);
                // If StartExe throws, the timer is never started and the event never fires, so the
                // page stays on its waiting text.
                commandline.StartExe();
                this._captureThisLizenzProcess = commandline.CurrentProcess;
                this.StartProcessTimer();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }

            Cursor.Current = Cursors.Default;
        }

        public event StartEventHandler ClosedCaptureThisLizenzEvent;

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        protected virtual void OnClosedCaptureThisLizenzEvent(TabChangeEvent e)
        {
            ClosedCaptureThisLizenzEvent?.Invoke(this, e);
        }
        
        private void StartProcessTimer()
        {
            // Adds another handler on each call. The timer is disposed after the first exit is
            // seen, so this page can start the tool only once.
            // The ticks run on the UI thread, so the step event reaches the wizard there.
            this._checkProcessTimer.SynchronizingObject = this;
            this._checkProcessTimer.Elapsed += this.OnTimedEvent;
            this._checkProcessTimer.Enabled = true;
        }
        
        private void StopProcessTimer()
        {
            this._checkProcessTimer.Dispose();
        }
        
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // While the tool is still running the tick does nothing, and the next check follows
            // 2000 ms later.
            if (this._captureThisLizenzProcess.HasExited is false)
            {
                return;
            }
            this.RaiseEvent();
        }
        
        private void RaiseEvent()
        {
            try
            {
                // Disposing the timer first ends the polling before the event is handed to the
                // wizard.
                this.StopProcessTimer();
                LoggingInstaller.LogDebug($"RaiseEvent {EnumStep.InstallLizenzTool}", Log);
                this.OnClosedCaptureThisLizenzEvent(new TabChangeEvent { Checked = true, Step = EnumStep.InstallLizenzTool });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
