/*
 * Runs the licensing tool from the Server folder under the install path and reports to the wizard
 * once the tool has closed. StartInstallCaptureThisLizenz launches the executable without
 * arguments, stores its Process and starts the polling timer. Every tick checks HasExited; when
 * the tool has ended, RaiseEvent disposes the timer and raises ClosedCaptureThisLizenzEvent with
 * the CtLicence step marked checked. The stored Process links the launch to the ticks, so the
 * start method must run before the timer does anything.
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
using GuardUcCaptureThisLizenz = valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz.GuardUcCaptureThisLizenz;
using valreza.Installer.WinForm.Events;
using DevExpress.XtraEditors;
using log4net;
using Timer = System.Timers.Timer;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    public class UcProductLicense : UserControl
    {
        #region Fields

        private static readonly ILog Log = LogManager.GetLogger("UcProductLicense");
        /// <summary>
        /// Fires every 2000 ms on the UI thread (SynchronizingObject) until disposed, so the exit
        /// check and the event handlers run there.
        /// </summary>
        private readonly Timer _checkProcessTimer = new Timer(2000);
        /// <summary>
        /// Assigned from ClsExe.CurrentProcess after the launch and read by each tick.
        /// </summary>
        private Process _captureThisLizenzProcess;
        private GuardUcCaptureThisLizenz _currentGuardUc;

        #endregion
        #region Public Constructor

        public UcProductLicense(Manifest captureThisManifest, GuardUcCaptureThisLizenz guardUcCaptureThisLizenz)
        {
            _currentGuardUc = guardUcCaptureThisLizenz;
            CaptureThisManifest = captureThisManifest;
            InitializeComponent();
        }

        #endregion

        #region Events and Delegates

        protected virtual void OnClosedCaptureThisLizenzEvent(TabChangeEvent e)
        {
            ClosedCaptureThisLizenzEvent?.Invoke(this, e);
        }

        #endregion

        #region Public Properties

        public Manifest CaptureThisManifest { get; }

        #endregion

        #region Public Delegates

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        public event StartEventHandler ClosedCaptureThisLizenzEvent;

        #endregion

        #region Private Functions

        /// <summary>
        /// Wired up only after the Process has been stored, so the first tick already has a process
        /// to test.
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
            // Disposing ends the ticks; this is the only place the polling stops.
            _checkProcessTimer.Dispose();
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // The check repeats every 2 s while the tool is open, so closing it is noticed within
            // one interval, e.g. a close at 5 s is seen on the tick at 6 s.
            if (_captureThisLizenzProcess.HasExited)
            {
                RaiseEvent();
            }
        }

        private void RaiseEvent()
        {
            try
            {
                // Stopping the timer comes first so the polling is over before the wizard reacts
                // to the finished step.
                StopProcessTimer();
                LoggingInstaller.LogDebug($"RaiseEvent {EnumStep.CtLicence}", Log);
                OnClosedCaptureThisLizenzEvent(new TabChangeEvent
                {
                    Checked = true,
                    Step = EnumStep.CtLicence
                });
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        #endregion

        public void StartInstallCaptureThisLizenz()
        {

            // Only the launch runs under the wait cursor; the method does not wait for the tool,
            // and because the catch swallows errors the cursor is reset on both paths.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var serverPath = CaptureThisManifest.CaptureThisInstallPath + "\\Server";
                Checker.StringParameter(serverPath);

                // The null argument starts the tool without a command line, unlike the updater
                // step.
                var exe = new ClsExe(serverPath, "LicensingTool38.exe", null);
                exe.StartExe();
                _captureThisLizenzProcess = exe.CurrentProcess;
                StartProcessTimer();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }

            Cursor.Current = Cursors.Default;
        }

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
        /// The header is added last, so WinForms docks it first at the top and PlMain fills the
        /// remaining 539 pixels.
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
            PlHeader.TabIndex = 7;
            // 
            // LblHeaderline
            // 
            LblHeaderline.Appearance.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblHeaderline.Appearance.Options.UseFont = true;
            LblHeaderline.Location = new Point(3, 0);
            LblHeaderline.Name = "LblHeaderline";
            LblHeaderline.Size = new Size(190, 29);
            LblHeaderline.TabIndex = 2;
            LblHeaderline.Text = "VALREZA Lizenz";
            // 
            // PlMain
            // 
            PlMain.Controls.Add(LblInformation);
            PlMain.Dock = DockStyle.Fill;
            PlMain.Location = new Point(0, 33);
            PlMain.Name = "PlMain";
            PlMain.Size = new Size(638, 539);
            PlMain.TabIndex = 8;
            // 
            // LblInformation
            // 
            LblInformation.Location = new Point(160, 245);
            LblInformation.Name = "LblInformation";
            LblInformation.Size = new Size(319, 13);
            LblInformation.TabIndex = 1;
            LblInformation.Text = "VALREZA Lizenztool wird gestartet, bitte haben Sie etwas Geduld.";
            // 
            // UcCaptureThisLizenz
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PlMain);
            Controls.Add(PlHeader);
            Name = "UcCaptureThisLizenz";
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
