/*
 * Launches the database updater from the Server folder under the install path and tells the wizard
 * when that process has ended. StartCtUpdater starts the executable, keeps its Process and arms
 * the 2000 ms timer. Each tick checks HasExited, and a tick that finds the process ended goes
 * through RaiseEvent, which disposes the timer and fires ClosedCaptureThisUpdaterEvent with the
 * CtUpdater step marked checked. The Process field is shared between the start call and the ticks,
 * so StartCtUpdater has to run first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.WinForm.Events;
using DevExpress.XtraEditors;
using log4net;
using Timer = System.Timers.Timer;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public class UcDatabaseUpdater : UserControl
    {
        #region Fields

        private static readonly ILog Log = LogManager.GetLogger("UcDatabaseUpdater");
        /// <summary>
        /// Same 2000 ms polling as the license step. Elapsed runs on the UI thread and repeats
        /// until the timer is disposed.
        /// </summary>
        private readonly Timer _checkProcessTimer = new Timer(2000);
        /// <summary>
        /// Set by StartCtUpdater from the launched ClsExe and read on every tick; it stays unset
        /// until a launch gets that far.
        /// </summary>
        private Process _captureThisUpdaterProcess;

        #endregion

        #region Public Constructors
        public UcDatabaseUpdater(Manifest captureThisManifest)
        {
            CaptureThisManifest = captureThisManifest;
            InitializeComponent();
        }

        #endregion

        #region Events

        protected virtual void OnClosedCaptureThisUpdaterEvent(TabChangeEvent e)
        {

            ClosedCaptureThisUpdaterEvent?.Invoke(this, e);
        }

        #endregion

        #region Public Properties

        public Manifest CaptureThisManifest { get; }

        #endregion

        #region Private Functions

        /// <summary>
        /// Called only after the launch has stored the Process, so no tick can run before that
        /// field is set.
        /// </summary>
        private void StartProcessTimer()
        {
            // The ticks run on the UI thread, so the step event reaches the wizard there.
            _checkProcessTimer.SynchronizingObject = this;
            _checkProcessTimer.Elapsed += OnTimedEvent;
            _checkProcessTimer.Enabled = true;
        }

        private void StopProcessTimer()
        {
            // Disposing rather than disabling is the only way this control stops the polling.
            _checkProcessTimer.Dispose();
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Polling keeps the UI thread free instead of blocking on the process; a run of 7 s,
            // for example, is noticed on the tick at 8 s.
            if (_captureThisUpdaterProcess.HasExited)
            {
                RaiseEvent();
            }
        }

        private void RaiseEvent()
        {
            try
            {
                // The timer is torn down before the event, so the polling has ended by the time
                // the wizard handles the step change.
                StopProcessTimer();
                LoggingInstaller.LogDebug($"RaiseEvent {EnumStep.CtUpdater}", Log);
                OnClosedCaptureThisUpdaterEvent(new TabChangeEvent
                {
                    Checked = true,
                    Step = EnumStep.CtUpdater
                });
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }
        #endregion

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        public event StartEventHandler ClosedCaptureThisUpdaterEvent;

        #region Public Functions

        public void StartCtUpdater()
        {
            // The wait cursor covers only the launch, since the method returns without waiting for
            // the updater; the catch swallows errors, so the reset at the end runs either way.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var serverPath = CaptureThisManifest.CaptureThisInstallPath + "\\Server";
                const string exePath = "CaptureThis.Updater.exe";
                const string arguments = "/autoRun /close";
                LoggingInstaller.LogInfo("CT! Updater starten: " + serverPath + "\\" + exePath + " " + arguments);
                // These checks run before the launch, so if one throws, no process starts, no
                // timer is armed and the step event is never raised.
                Checker.StringParameter(serverPath);
                Checker.StringParameter(exePath);
                var exe = new ClsExe(serverPath, exePath, arguments);
                exe.StartExe();
                _captureThisUpdaterProcess = exe.CurrentProcess;
                StartProcessTimer();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Component Designer generated code

        private Panel PlHeader;
        private LabelControl LblHeaderline;
        private Panel PlMain;
        private LabelControl LblInformation;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// PlHeader is added after PlMain, and WinForms docks the last added control first, so the
        /// header takes the top 33 pixels and the fill panel gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            PlHeader = new Panel();
            LblHeaderline = new LabelControl();
            PlMain = new Panel();
            LblInformation = new LabelControl();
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
            PlHeader.TabIndex = 5;
            // 
            // LblHeaderline
            // 
            LblHeaderline.Appearance.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblHeaderline.Appearance.Options.UseFont = true;
            LblHeaderline.Location = new Point(3, 0);
            LblHeaderline.Name = "LblHeaderline";
            LblHeaderline.Size = new Size(208, 29);
            LblHeaderline.TabIndex = 2;
            LblHeaderline.Text = "VALREZA Updater";
            // 
            // PlMain
            // 
            PlMain.Controls.Add(LblInformation);
            PlMain.Dock = DockStyle.Fill;
            PlMain.Location = new Point(0, 33);
            PlMain.Name = "PlMain";
            PlMain.Size = new Size(638, 539);
            PlMain.TabIndex = 6;
            // 
            // LblInformation
            // 
            LblInformation.Location = new Point(160, 245);
            LblInformation.Name = "LblInformation";
            LblInformation.Size = new Size(336, 13);
            LblInformation.TabIndex = 0;
            LblInformation.Text = "Der Datenbank Updater wird gestartet, bitte haben Sie etwas Geduld.";
            // 
            // UcCaptureThisUpdater
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PlMain);
            Controls.Add(PlHeader);
            Name = "UcCaptureThisUpdater";
            Size = new Size(638, 572);
            PlHeader.ResumeLayout(false);
            PlHeader.PerformLayout();
            PlMain.ResumeLayout(false);
            PlMain.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
