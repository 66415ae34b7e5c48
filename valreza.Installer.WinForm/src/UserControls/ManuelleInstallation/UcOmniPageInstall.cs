/*
 * Runs a chain of external setup programs: first the installer, then the licence tool, then, if
 * the manifest asks for it, a redistributable package. StartInstallNuanceInstaller starts the
 * chain. Each step launches an exe through ClsExe, keeps its Process in _currentProcess, records
 * itself in _status and starts a polling timer. On each tick OnTimedEvent waits for that process
 * to exit, and CheckNuanceStatus then picks the next step from _status. The chain ends in
 * RaiseEvent, which stops and disposes the timer and raises ClosedNuanceEvent with Step
 * CheckNuance and Checked true.
 */
using System;
using System.Diagnostics;
using System.IO;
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
    public partial class UcOmniPageInstall : UserControl
    {
        #region Identifier

        private static readonly ILog Log = LogManager.GetLogger("UcOmniPageInstall");

        /// <summary>
        /// When this directory exists, the licence tool is taken as installed.
        /// StartNuanceLizenztool launches NuanceLT.exe from here.
        /// </summary>
        private const string DefaultNuanceLizenzToolPath = @"C:\Program Files (x86)\Common Files\Nuance\Licensing";

        // Timer
        private readonly System.Timers.Timer _checkProcessTimer = new System.Timers.Timer(ProcessTimerInterval);
        /// <summary>
        /// Milliseconds between checks of whether _currentProcess has exited. Because this is a
        /// const, the timer field above can use it even though it is declared later.
        /// </summary>
        private const int ProcessTimerInterval = 2000;

        #endregion

        #region Field
        // Manifest
        public Manifest CaptureThisManifest { get; }

        /// <summary>
        /// Process of the step being awaited. StartNuanceLizenztool and StartCRed dispose the
        /// previous one before replacing it, and OnTimedEvent reads its HasExited.
        /// </summary>
        private Process _currentProcess;
        /// <summary>
        /// Holds the step whose exit is awaited. Its default is Installer, the first member.
        /// </summary>
        private NuanceStatus _status;

        /// <summary>
        /// Each member names the step whose finished process CheckNuanceStatus handles next.
        /// </summary>
        public enum NuanceStatus
        {
            Installer,
            Lizenz,
            CRedistributable,
        }

        #endregion

        #region EventHandling

        // Declare the delegate (if using non-generic pattern).
        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        // Declare the event.
        public event StartEventHandler ClosedNuanceEvent;

        #endregion

        #region Konstruktoren
        /// <summary>
        /// The manifest is stored before InitializeComponent. Exceptions are logged and not
        /// rethrown, so the caller still gets the control.
        /// </summary>
        public UcOmniPageInstall(Manifest captureThisManifest)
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

        #endregion

        #region Methoden

        private bool ExistDefaultNuanceLizenzToolPath()
        {
            return Directory.Exists(DefaultNuanceLizenzToolPath);
        }

        /// <summary>
        /// Reached from a tick once the current process has exited. The timer is disabled first so
        /// no tick re-enters while this step runs. Every branch that continues turns it back on
        /// through StartProcessTimer.
        /// </summary>
        private void CheckNuanceStatus()
        {
            try
            {
                _checkProcessTimer.Enabled = false;
                switch (_status)
                {
                    case NuanceStatus.Installer:
                        // This blocks the UI thread for 500 ms before the directory check, because
                        // ticks are marshalled to this control.
                        System.Threading.Thread.Sleep(500);
                        // If the folder is missing, the user is told to start the tool by hand and
                        // the status moves to Lizenz. _currentProcess is still the exited
                        // installer, so the next tick, two seconds later, goes straight into the
                        // Lizenz branch.
                        if (!ExistDefaultNuanceLizenzToolPath())
                        {
                            LoggingInstaller.LogDebug($@"_existDefaultNuanceLizenzToolPath: {!ExistDefaultNuanceLizenzToolPath()} | Nuancelizenztool installations wurde nicht gefunden/abgebrochen.", Log);
                            valreza.AF.Presentation.Forms.MessageBoxAdapter.Show("Der Standardinstallationspfad konnte nicht gefunden werden, bitte starten Sie das gerade installierte Lizenztool von Nuance (NuanceLT.exe).", "Nuance Lizenztool", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                            _status = NuanceStatus.Lizenz;
                            StartProcessTimer();
                            return;
                        }

                        StartNuanceLizenztool();
                        break;
                    case NuanceStatus.Lizenz:
                        // The manifest's Download flag decides whether the redistributable step
                        // runs or the chain ends here.
                        if (CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.Download)
                        {
                            StartCRed();
                        }
                        else
                        {
                            RaiseEvent();
                        }
                        break;
                    case NuanceStatus.CRedistributable:
                        RaiseEvent();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

            }
            catch (Exception ex)
            {
                // The timer was already disabled on entry, so after an exception here no further
                // polling happens.
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Public entry point of the chain. For example, with StartupPath "C:\App", DownloadPath
        /// "Dl" and DownloadPathInstaller "Inst", the folder becomes
        /// "C:\App\Dl\Inst\NLT-Installer".
        /// </summary>
        public void StartInstallNuanceInstaller()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string dstPath = Application.StartupPath + @"\" + CaptureThisManifest.DownloadPath + @"\" + CaptureThisManifest.Config.FtpPath.Nuance.DownloadPathInstaller +
                                               @"\NLT-Installer";
                Checker.StringParameter(dstPath);

                ClsExe nuanceExe = new ClsExe(dstPath, CaptureThisManifest.Config.FtpPath.Nuance.SetupInstallerName);
                nuanceExe.StartExe();

                _currentProcess = nuanceExe.CurrentProcess;
                _status = NuanceStatus.Installer;
                StartProcessTimer();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
            // The cursor is reset after the try/catch, so it is restored on failure too.
            Cursor.Current = Cursors.Default;
        }

        private void StartNuanceLizenztool()
        {
            try
            {
                LoggingInstaller.LogDebug($@"{DefaultNuanceLizenzToolPath}\NuanceLT.exe wird gestartet", Log);
                ClsExe lizenz = new ClsExe(DefaultNuanceLizenzToolPath, "NuanceLT.exe");
                lizenz.StartExe();

                // Releases the finished installer's process before the licence tool's process
                // replaces it.
                _currentProcess?.Dispose();
                _currentProcess = lizenz.CurrentProcess;
                _status = NuanceStatus.Lizenz;
                StartProcessTimer();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void StartCRed()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The redistributable is started straight from the download folder, using the file
                // name given in the manifest.
                string dstPath = Application.StartupPath + @"\" + CaptureThisManifest.DownloadPath;

                LoggingInstaller.LogDebug(dstPath + $@"\{CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileName} wird gestartet", Log);
                Checker.StringParameter(dstPath);

                ClsExe nuanceExe = new ClsExe(dstPath, CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileName);
                nuanceExe.StartExe();

                _currentProcess?.Dispose();
                _currentProcess = nuanceExe.CurrentProcess;
                _status = NuanceStatus.CRedistributable;
                StartProcessTimer();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Does nothing when there are no subscribers, and derived controls can override it.
        /// </summary>
        protected virtual void OnClosedNuanceEvent(TabChangeEvent e)
        {
            ClosedNuanceEvent?.Invoke(this, e);
        }

        private void StartProcessTimer()
        {
            // The ticks run on the UI thread, so the step event reaches the wizard there.
            _checkProcessTimer.SynchronizingObject = this;
            // Each step calls this again, so the handler is taken off first and runs once a tick.
            _checkProcessTimer.Elapsed -= OnTimedEvent;
            _checkProcessTimer.Elapsed += OnTimedEvent;
            _checkProcessTimer.Enabled = true;
        }

        private void StopProcessTimer()
        {
            try
            {
                _checkProcessTimer.Enabled = false;
                _checkProcessTimer.Dispose();

            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // The Enabled check skips ticks already queued after the timer was turned off. Until
            // the process exits, each tick just returns.
            if (_checkProcessTimer.Enabled != true || !_currentProcess.HasExited) return;
            CheckNuanceStatus();
        }

        private void RaiseEvent()
        {
            try
            {
                // The timer is stopped and disposed before subscribers are told, so no tick
                // arrives after the wizard moves on.
                StopProcessTimer();
                LoggingInstaller.LogDebug($@"RaiseEvent {EnumStep.CheckNuance}", Log);
                OnClosedNuanceEvent(new TabChangeEvent{ Checked = true, Step = EnumStep.CheckNuance});
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        #endregion
    }
}
