/*
 * Shows a wizard page that runs the CaptureThis! updater with the switches /autoRun /close and
 * waits for it to finish. StartCtUpdater logs the full command line, starts the executable from
 * the Server folder, keeps its Process and starts a timer. On each tick the timer checks whether
 * that process has exited. When it has, the timer is disposed and ClosedCaptureThisUpdaterEvent
 * fires with Step InstallUpdater. Failures while starting the updater or raising the event are
 * handled and logged.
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

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public partial class UcCaptureThisUpdater : UserControl
    {
        /// <summary>
        /// Checks every 2000 ms whether the updater has exited. Elapsed fires on the UI thread
        /// (SynchronizingObject).
        /// </summary>
        private readonly System.Timers.Timer _checkProcessTimer = new System.Timers.Timer(2000);

        private static readonly ILog Log = LogManager.GetLogger("UcCaptureThisUpdater");

        /// <summary>
        /// Assigned in StartCtUpdater before the timer starts, then polled by OnTimedEvent.
        /// </summary>
        private Process _captureThisUpdaterProcess;

        public Manifest CaptureThisManifest { get; }

        public UcCaptureThisUpdater(Manifest captureThisManifest)
        {
            CaptureThisManifest = captureThisManifest;
            InitializeComponent();
        }

        public void StartCtUpdater()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var path = CaptureThisManifest.CaptureThisInstallPath + "\\Server";
                var filename = "CaptureThis.Updater.exe";
                var parameter = "/autoRun /close";
                // The line is logged before the checks, so the attempted command line is recorded
                // even when a check or the start fails.
                LoggingInstaller.LogInfo("CT! Updater starten: " + path + "\\" + filename + " " + parameter, null);
                Checker.StringParameter(path);
                Checker.StringParameter(filename);
                var commandline = new ClsExe(path, filename, parameter);
                commandline.StartExe();
                _captureThisUpdaterProcess = commandline.CurrentProcess;
                // Reached only if StartExe did not throw; otherwise no timer runs and the step
                // event never fires.
                StartProcessTimer();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }

            Cursor.Current = Cursors.Default;
        }

        public event StartEventHandler ClosedCaptureThisUpdaterEvent;

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        protected virtual void OnClosedCaptureThisUpdaterEvent(TabChangeEvent e)
        {
            ClosedCaptureThisUpdaterEvent?.Invoke(this, e);
        }
        
        private void StartProcessTimer()
        {
            // Each call attaches one more handler. After the first exit the timer is disposed, so
            // the updater can be started only once per instance.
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
            // While the updater is still running the tick is a no-op, and polling continues every
            // 2000 ms.
            if (this._captureThisUpdaterProcess.HasExited is false)
            {
                return;
            }
            this.RaiseEvent();
        }
        
        private void RaiseEvent()
        {
            try
            {
                // The timer is disposed before the event goes out, which ends the polling for this
                // instance.
                this.StopProcessTimer();
                LoggingInstaller.LogDebug($"RaiseEvent {EnumStep.InstallUpdater}", Log);
                this.OnClosedCaptureThisUpdaterEvent(new TabChangeEvent { Checked = true, Step = EnumStep.InstallUpdater });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
