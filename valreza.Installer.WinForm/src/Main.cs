/*
 * Runs a step-by-step installer wizard. A status column on the left lists the steps: a bold label
 * marks the current step and a check image marks each finished one. A panel on the right hosts one
 * page control per step. Next and Back call ChangeTabStatusForward and ChangeTabStatusBackward,
 * which switch on the shared _enumTabStatus.ToStep. Pages that validate or do long work raise
 * events into ETabChangeEvent, which picks the next ToStep and calls ChangeTabStatusForward again.
 * Every page shares CaptureThisManifest, and Guard's ProgressAllowed decides whether any forward
 * move may happen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using valreza.AF.Common.Misc;
using valreza.AF.Common.Tools;
using valreza.AF.Presentation.Forms;
using valreza.Installer.ApiClient;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Enums;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard;
using valreza.Installer.SqlCore;
using valreza.Installer.WinForm.Events;
using valreza.Installer.WinForm.Forms.UserControls;
using valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation;
using DevExpress.XtraEditors;
using log4net;

namespace valreza.Installer.WinForm.Forms
{
    /// <summary>
    /// Fixed-size dialog form whose constructor wires everything up. The manifest must exist before
    /// Init, because Init builds the API client and the pages from it.
    /// </summary>
    public sealed class Main : XtraForm
    {
        /// <summary>
        /// Logger named "Main", passed to every LoggingInstaller call in this form.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("Main");
        /// <summary>
        /// Holds the wizard's whole position. ToStep is the step the next forward call handles.
        /// FromStep is set only when a RestoreDatabase report arrives; while it has a value,
        /// InstallationTarget and SqlConnection reports lead to WindowsTask instead of their normal
        /// next step.
        /// </summary>
        private readonly TabStatus _enumTabStatus;
        /// <summary>
        /// Handed to every page at construction. CreateManifest later swaps in a new object, and
        /// only _ucDownload is given the new reference. CurrentStep is written after each forward
        /// or backward move.
        /// </summary>
        public Manifest CaptureThisManifest;
        /// <summary>
        /// Created before the pages, because several pages take one of its sub-guards. Its
        /// ProgressAllowed flag gates ChangeTabStatusForward, and its SendProgressAllowed event
        /// drives the Next button.
        /// </summary>
        public GuardCore Guard;
        /// <summary>
        /// One page per step. Each is created once in CreateUserControls and then moved in and out
        /// of PlUserControlsMain, so whatever a page holds survives leaving it and coming back.
        /// </summary>
        private UcProductSelection _ucProductSelection;
        private UcInstallationTarget _ucInstallationTarget;
        private UcSqlConnection _ucSqlConnection;
        private UcDownload _ucDownload;
        private UcExtract _ucExtract;
        private UcWindowsTask _ucWindowsTask;
        private UcRestoreDatabase _ucRestoreDatabase;
        private UcDatabaseUpdater _ucCaptureThisUpdater;
        private UcProductLicense _ucCaptureThisLizenz;
        private UcOmniPageInstall _ucNuance;
        private UcServiceInstall _ucDienste;
        private UcFinish _ucFinish;
        /// <summary>
        /// One instance is shared by the SQL connection page and the restore page, so the
        /// connection the first page sets up is the one the second uses.
        /// </summary>
        private SqlCore.SqlCore _sqlCore;
        /// <summary>
        /// Stays null when the manifest config has UseApi off. The product selection and download
        /// pages receive it either way.
        /// </summary>
        private ApiClient.ApiClient _apiClient;
        /// <summary>
        /// The bold font marks the current step in the status column and the regular font marks the
        /// others. Both are built before InitializeComponent and reused for every label.
        /// </summary>
        private Font _defaultRegularFont;
        private Font _defaultBoldFont;

        private Panel PlBottom;
        private SimpleButton BtnBackward;
        private SimpleButton NextButton;
        private Panel PlMain;
        private Panel PlUserControls;
        private Panel PlUserControlsMain;
        private PictureEdit companyPictureEdit;
        private Panel PlStatus;
        private PictureBox PbCaptureThisDienste;
        private Panel PlStatusHeader;
        private PictureEdit installerPictureEdit;
        private LabelControl LblStatusCaptureThisDienste;
        private PictureBox PbNuance;
        private LabelControl LblStatusProductSelection;
        private LabelControl LblStatusOmniPage;
        private LabelControl LblStatusDataBase;
        private PictureBox PbFinish;
        private PictureBox PbCaptureThisLizenz;
        private LabelControl LblStatusFinish;
        private LabelControl LblStatusDownload;
        private LabelControl LblStatusCaptureThisLizenz;
        private PictureBox PbProductSelection;
        private PictureBox PbCaptureThisUpdater;
        private PictureBox PbDownload;
        private LabelControl LblStatusCaptureThisUpdater;
        private PictureBox PbDataBase;
        private PictureBox PbSqlConnection;
        private LabelControl LblInstallation;
        private LabelControl LblStatusSqlConnection;
        private PictureBox PbInstallation;
        private PictureBox PbInstallationTarget;
        private LabelControl LblStatusExtract;
        private LabelControl LblStatusInstallationTarget;
        private PictureBox PbExtract;
        private LabelControl LblStatusWindowsTask;
        private PictureBox PbWindowsTask;
        private LabelControl LblAdminInfo;
        private LabelControl LblValrezaEmail;
        private LabelControl LblEmailHint;
        private LabelControl LblInstallerVersion;
        private IContainer components = null;

        /// <summary>
        /// Order matters. InitializeComponent must run before NewManifest, which moves status
        /// controls. NewManifest must run before Init, which reads the manifest config.
        /// _enumTabStatus must exist before Init hands its step to Guard.
        /// </summary>
        public Main()
        {
            try
            {
                LoggingInstaller.LogDebug("Start Application", Log);
                SetDefaultFont();
                InitializeComponent();
                // Replaces the designer title with one that ends in the assembly product version.
                Text = @"VALREZA Installer " + ProductVersion;

                NewManifest();
                // Assigned only here because the field is readonly; after this only its members
                // change.
                _enumTabStatus = new TabStatus { ToStep = EnumStep.SoftwareSelection };
                Init();

                // With a loaded manifest file, product selection and download are treated as
                // already done. The Back button is shown, although backward from
                // InstallationTarget does nothing in that mode.
                if (CaptureThisManifest.ExternesManifest)
                {
                    PbProductSelection.Image = Properties.Resources.success;
                    PbDownload.Image = Properties.Resources.success;
                    BtnBackward.Visible = true;
                }

                // Chooses the first page; it must come after Init because it uses the pages and
                // Guard.
                BindControls();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Both fonts are Segoe UI at size 12; only the style differs.
        /// </summary>
        private void SetDefaultFont()
        {
            try
            {
                _defaultRegularFont = new Font("Segoe UI", 12, FontStyle.Regular);
                _defaultBoldFont = new Font("Segoe UI", 12, FontStyle.Bold);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Shows the red admin warning when the process lacks admin rights. Resets every status
        /// row, then marks product selection as current. Builds the SQL core, Guard, API client and
        /// pages in dependency order, and locks the window size.
        /// </summary>
        private void Init()
        {
            LblAdminInfo.Visible = !IsUserAdministrator.Check();
            SetAllStatusLabelRegular();
            LblStatusProductSelection.Font = _defaultBoldFont;
            // Created outside the try, so a failure here escapes to the constructor's catch and
            // skips the rest of Init.
            _sqlCore = new SqlCore.SqlCore();

            try
            {
                // Guard and the API client must exist before CreateUserControls, which passes them
                // into the pages.
                AddNewGuard();
                AddNewApiClient();
                CreateUserControls();

                // From here on, every Guard change re-evaluates whether Next is enabled.
                Guard.SendProgressAllowed += Guard_SendProgressAllowed;
                // Tells Guard the starting step, SoftwareSelection, so it checks the right
                // conditions.
                Guard.SetCurrentTabStatus(_enumTabStatus.ToStep);

                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// If construction throws, Guard stays null and later uses of it fail inside their own
        /// handlers.
        /// </summary>
        private void AddNewGuard()
        {
            try
            {
                LoggingInstaller.LogDebug("Add Guard Object", Log);
                Guard = new GuardCore();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Reads Config.Api from the manifest, so NewManifest must have set Config first. With
        /// UseApi false, _apiClient stays null.
        /// </summary>
        private void AddNewApiClient()
        {
            try
            {
                LoggingInstaller.LogDebug("Add ApiClient Object", Log);
                if (CaptureThisManifest.Config.Api.UseApi) _apiClient = new ApiClient.ApiClient(CaptureThisManifest.Config.Api.BaseUrl);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Builds every page with the shared manifest and the parts each needs. Each page's
        /// completion event is routed to ETabChangeEvent. The product selection and finish pages
        /// subscribe to nothing, because they have no background work to report.
        /// </summary>
        private void CreateUserControls()
        {
            try
            {
                LoggingInstaller.LogDebug("CreateUserControls", Log);
                // SoftwareSelection_0
                _ucProductSelection = new UcProductSelection(CaptureThisManifest, Guard.GuardUcProductSelection, _apiClient);

                // InstallationTarget_1
                _ucInstallationTarget = new UcInstallationTarget(CaptureThisManifest, Guard.GuardUcInstallationTarget, Guard.GuardWindowsUser);
                // The Windows user check result arrives here instead of as a return value from
                // CheckUserExistsAndPassword.
                _ucInstallationTarget.CheckWinUserEvent += ETabChangeEvent;

                // SqlConnection_3
                _ucSqlConnection = new UcSqlConnection(CaptureThisManifest, Guard.GuardUcSql, _sqlCore, Guard.GuardSql);
                _ucSqlConnection.CheckSqlEvent += ETabChangeEvent;

                // Download_5
                _ucDownload = new UcDownload(CaptureThisManifest, Guard.GuardUcDownload, _apiClient);
                // The end of the download reaches the wizard only through this event, which is why
                // the Download case of ChangeTabStatusForward does nothing.
                _ucDownload.DownloadFinishedEvent += ETabChangeEvent;

                // Extract_8
                _ucExtract = new UcExtract(CaptureThisManifest);
                _ucExtract.ExtractFinishedEvent += ETabChangeEvent;

                // WindowsTask_10
                _ucWindowsTask = new UcWindowsTask(CaptureThisManifest);
                _ucWindowsTask.CreatedTaskEvent += ETabChangeEvent;

                // RestoreDatabase_11
                _ucRestoreDatabase = new UcRestoreDatabase(CaptureThisManifest, _sqlCore);
                _ucRestoreDatabase.RestoreDatabaseEvent += ETabChangeEvent;

                // CaptureThisUpdater_13
                _ucCaptureThisUpdater = new UcDatabaseUpdater(CaptureThisManifest);
                _ucCaptureThisUpdater.ClosedCaptureThisUpdaterEvent += ETabChangeEvent;

                // CaptureThisLizenz_14
                _ucCaptureThisLizenz = new UcProductLicense(CaptureThisManifest, Guard.GuardUcCaptureThisLizenz);
                _ucCaptureThisLizenz.ClosedCaptureThisLizenzEvent += ETabChangeEvent;

                // Nuance_15
                _ucNuance = new UcOmniPageInstall(CaptureThisManifest);
                _ucNuance.ClosedNuanceEvent += ETabChangeEvent;

                // CaptureThisDienste_16
                _ucDienste = new UcServiceInstall(CaptureThisManifest);
                _ucDienste.ClosedCaptureThisDiensteEvent += ETabChangeEvent;

                // Finish_17
                _ucFinish = new UcFinish(CaptureThisManifest);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Hides one status row and moves the services and finish rows up 35 pixels each into the
        /// freed space. For example, the services label moves from y 476 to 441 and the finish
        /// label from 511 to 476. Then it loads the manifest file if present, or builds a default
        /// manifest.
        /// </summary>
        private void NewManifest()
        {
            try
            {
                LblStatusOmniPage.Visible = false;
                PbNuance.Visible = false;

                LblStatusCaptureThisDienste.Location = new Point(30, 441);
                PbCaptureThisDienste.Location = new Point(195, 437);
                LblStatusFinish.Location = new Point(20, 476);
                PbFinish.Location = new Point(195, 472);

                // The relative file name resolves against the current working directory, not the
                // executable's folder.
                if (File.Exists("CaptureThisManifest.json"))
                {
                    LoggingInstaller.LogDebug("Es wurde ein Manifest gefunden und geladen", Log);
                    CaptureThisManifest = ConvertManifest.GetManifest();
                    // Marks the manifest as external. Forward steps use this flag to skip the
                    // download, and backward steps use it to treat InstallationTarget as the first
                    // page.
                    CaptureThisManifest.ExternesManifest = true;
                }
                else
                {
                    LoggingInstaller.LogDebug("Es wurde ein neues Manifest geladen", Log);
                    CaptureThisManifest = new Manifest();
                    // The new manifest is filled by DebuggerHelper.FillDefaultDebuggerManifestData
                    // before its config is set.
                    DebuggerHelper.FillDefaultDebuggerManifestData(CaptureThisManifest);
                    var captureThisConfig = new GlobalConfig.CaptureThisInstallerConfig();
                    // Config must be set here, because AddNewApiClient reads Config.Api right
                    // after.
                    CaptureThisManifest.Config = captureThisConfig.GetInstallerConfig();
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Checks for the manifest file again instead of reading the ExternesManifest flag. With
        /// the file, it starts on InstallationTarget and syncs ToStep, Guard, CurrentStep and the
        /// bold label; without it, product selection is shown.
        /// </summary>
        private void BindControls()
        {
            try
            {
                // wenn manifest json datei vorhanden ist bereits gesetzt
                if (File.Exists("CaptureThisManifest.json"))
                // aufrückung 1 schritt
                {
                    LoggingInstaller.LogDebug("Externes Manifest: Erster Schritt übersprungen", Log);
                    PlUserControlsMain.Controls.Add(_ucInstallationTarget);
                    // The installation target page is bound here because the SoftwareSelection
                    // forward case, which normally binds it, is skipped.
                    _ucInstallationTarget.BindControls();
                    _enumTabStatus.ToStep = EnumStep.InstallationTarget;
                    Guard.SetCurrentTabStatus(_enumTabStatus.ToStep);
                    CaptureThisManifest.CurrentStep = _enumTabStatus.ToStep;
                    CaptureThisManifest.ExternesManifest = true;
                    LblStatusProductSelection.Font = _defaultRegularFont;
                    LblStatusInstallationTarget.Font = _defaultBoldFont;
                }
                else
                {
                    PlUserControlsMain.Controls.Add(_ucProductSelection);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Shows a wait cursor while the whole forward step runs on this thread. The inner call
        /// catches everything, so the cursor is always restored.
        /// </summary>
        private void BtnForward_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            BtnForward_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Exceptions are caught here as well as inside ChangeTabStatusForward.
        /// </summary>
        private void BtnForward_Click()
        {
            try
            {
                ChangeTabStatusForward();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Same wait-cursor wrapper as the forward button, around the backward step.
        /// </summary>
        private void BtnBackward_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            BtnBackward_Click();
            Cursor.Current = Cursors.Default;
        }

        private void BtnBackward_Click()
        {
            try
            {
                ChangeTabStatusBackward();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Sets every status label to regular, clears every check image and removes whatever the
        /// main panel hosts. Init and the debugger-only label jumps rely on this full reset before
        /// marking a single step.
        /// </summary>
        private void SetAllStatusLabelRegular()
        {
            try
            {
                LblStatusProductSelection.Font = _defaultRegularFont;
                LblStatusInstallationTarget.Font = _defaultRegularFont;
                LblStatusSqlConnection.Font = _defaultRegularFont;
                LblStatusDownload.Font = _defaultRegularFont;
                LblStatusExtract.Font = _defaultRegularFont;
                LblStatusWindowsTask.Font = _defaultRegularFont;
                LblStatusDataBase.Font = _defaultRegularFont;
                LblInstallation.Font = _defaultRegularFont;
                LblStatusCaptureThisUpdater.Font = _defaultRegularFont;
                LblStatusCaptureThisLizenz.Font = _defaultRegularFont;
                LblStatusOmniPage.Font = _defaultRegularFont;
                LblStatusCaptureThisDienste.Font = _defaultRegularFont;
                LblStatusFinish.Font = _defaultRegularFont;

                PbProductSelection.Image = null;
                PbInstallationTarget.Image = null;
                PbSqlConnection.Image = null;
                PbDownload.Image = null;
                PbExtract.Image = null;
                PbWindowsTask.Image = null;
                PbDataBase.Image = null;
                PbInstallation.Image = null;
                PbCaptureThisUpdater.Image = null;
                PbCaptureThisLizenz.Image = null;
                PbNuance.Image = null;
                PbCaptureThisDienste.Image = null;
                PbFinish.Image = null;

                // Also removes LblAdminInfo, which the designer placed in this panel.
                PlUserControlsMain.Controls.Clear();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Status-label clicks share one pattern: a wait-cursor wrapper around a jump that acts
        /// only when a debugger is attached.
        /// </summary>
        private void LblStatusProductSelection_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            LblStatusProductSelection_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Jumps straight to product selection. Only ToStep, the fonts and the hosted page change;
        /// Guard and the manifest's CurrentStep keep their previous step.
        /// </summary>
        private void LblStatusProductSelection_Click()
        {
            try
            {
                // Without an attached debugger the click does nothing, so normal users cannot skip
                // steps.
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucProductSelection", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.SoftwareSelection;
                LblStatusProductSelection.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucProductSelection);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusInstallationTarget_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            LblStatusInstallationTarget_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Jumps to the installation target page without rebinding it. Guard and CurrentStep are
        /// left unchanged.
        /// </summary>
        private void LblStatusInstallationTarget_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucInstallationTarget", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.InstallationTarget;
                LblStatusInstallationTarget.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucInstallationTarget);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusSqlConnection_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            LblStatusSqlConnection_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Jumps to the SQL connection page. The next forward press then runs the connection check.
        /// </summary>
        private void LblStatusSqlConnection_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucSqlConnection", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.SqlConnection;
                LblStatusSqlConnection.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucSqlConnection);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusDownload_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminDownload_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the download page without starting a download. The Download forward case does
        /// nothing, so progress resumes only once a download report arrives.
        /// </summary>
        private void AdminDownload_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucDownload", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.Download;
                LblStatusDownload.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucDownload);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusExtract_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminExtract_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Jumps to the extract page. The next forward press starts extraction through the Extract
        /// case.
        /// </summary>
        private void AdminExtract_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucExtract", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.Extract;
                LblStatusExtract.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucExtract);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusWindowsTask_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminTask_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Unlike the other jumps, this one also binds the page, so it shows current manifest data.
        /// </summary>
        private void AdminTask_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucWindowsTask", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.WindowsTask;
                LblStatusWindowsTask.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucWindowsTask);
                _ucWindowsTask.BindControls();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusDataBase_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminRestoreDatabase();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Shows the restore page without calling CreateDatabase. The next forward press runs the
        /// RestoreDatabase case, which moves on to the updater.
        /// </summary>
        private void AdminRestoreDatabase()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucRestoreDatabase", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.RestoreDatabase;
                LblStatusDataBase.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucRestoreDatabase);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblCaptureThisUpdater_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminCaptureThisUpdater();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Starts the updater at once, right after the jump.
        /// </summary>
        private void AdminCaptureThisUpdater()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucCaptureThisUpdater", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.CaptureThisUpdater;
                LblStatusCaptureThisUpdater.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucCaptureThisUpdater);
                _ucCaptureThisUpdater.StartCtUpdater();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusCaptureThisLizenz_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminCaptureThisLizenz();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets ToStep to ManuelleInstallation, so the next forward press opens the services page.
        /// </summary>
        private void AdminCaptureThisLizenz()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucCaptureThisLizenz", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.ManuelleInstallation;
                LblStatusCaptureThisLizenz.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucCaptureThisLizenz);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusNuance_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminNuance();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Also sets ManuelleInstallation, so it leads to the services page just like the license
        /// jump.
        /// </summary>
        private void AdminNuance()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucNuance", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.ManuelleInstallation;
                LblStatusOmniPage.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucNuance);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusCaptureThisDienste_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminCaptureThisDienste();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Also sets ToStep to ManuelleInstallation, so a forward press from the services page
        /// restarts the service installation instead of finishing.
        /// </summary>
        private void AdminCaptureThisDienste()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucDienste", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.ManuelleInstallation;
                LblStatusCaptureThisDienste.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucDienste);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private void LblStatusFinish_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            AdminFinish_Click();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Jumps to the finish page; the next forward press runs the Finish case and closes the
        /// form.
        /// </summary>
        private void AdminFinish_Click()
        {
            try
            {
                if (!Debugger.IsAttached) return;
                LoggingInstaller.LogDebug("AdminClick: _ucFinish", Log);
                SetAllStatusLabelRegular();
                _enumTabStatus.ToStep = EnumStep.Finish;
                LblStatusFinish.Font = _defaultBoldFont;
                PlUserControlsMain.Controls.Add(_ucFinish);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// The forward state machine. Input steps such as InstallationTarget and SqlConnection
        /// disable Next and start a check; the page's report comes back through ETabChangeEvent as
        /// a *IsValid or *Finished step that calls this method again. Those cases swap pages, mark
        /// the previous row done and start the next task. Every case that does not return or throw
        /// ends by syncing Guard and CurrentStep.
        /// </summary>
        private void ChangeTabStatusForward()
        {
            try
            {
                LoggingInstaller.LogInfo($"ChangeTabStatusForward: {_enumTabStatus.ToStep}", Log);

                // Download Step wird übersprungen wenn ein externes Manifest vorhanden ist
                if (CaptureThisManifest.ExternesManifest && _enumTabStatus.ToStep == EnumStep.CheckSqlConnectionIsValid)
                {
                    LoggingInstaller.LogDebug("Downloadschritt übersprungen", Log);
                    _enumTabStatus.ToStep = EnumStep.DownloadFinished;
                    LblStatusSqlConnection.Invoke((System.Action)(() => LblStatusSqlConnection.Font = _defaultRegularFont));
                    PbSqlConnection.Invoke((System.Action)(() => PbSqlConnection.Image = Properties.Resources.success));
                    _ucSqlConnection.SetUcDataIntoManifest();
                }

                // Returns before the switch and before Guard and CurrentStep are synced. A ToStep
                // change made by the external-manifest branch above stays in place.
                if (!Guard.ProgressAllowed)
                {
                    LoggingInstaller.LogDebug("Nächster Installationsschritt wurde blockiert, weil Guard nicht alle Bedingungen als erfüllt ansieht.");
                    return;
                }

                switch (_enumTabStatus.ToStep)
                {
                    // auswahl des produktes und version der software
                    case EnumStep.SoftwareSelection:
                        _enumTabStatus.ToStep = EnumStep.InstallationTarget;
                        // Replaces the shared manifest with the one built from the product
                        // selection, before any later page reads it.
                        CreateManifest();
                        BtnBackward.Visible = true;
                        UpdateControlsFont(LblStatusProductSelection, LblStatusInstallationTarget);
                        SetNewMainControlChild(_ucInstallationTarget);
                        _ucInstallationTarget.BindControls();
                        PbProductSelection.Image = Properties.Resources.success;
                        break;
                    case EnumStep.InstallationTarget:
                        // Starts the Windows user check and disables Next. ToStep stays
                        // InstallationTarget until a checked InstallationTarget report sets
                        // CheckWinUserIsValid and calls back.
                        LoggingInstaller.LogDebug("Windowsuser wird validiert.", Log);
                        EnableNextButton(false);
                        _ucInstallationTarget.CheckUserExistsAndPassword();
                        break;
                    // Reached only through ETabChangeEvent after a passed user check. It stores
                    // the target data in the manifest and then binds the SQL page.
                    case EnumStep.CheckWinUserIsValid:
                        _enumTabStatus.ToStep = EnumStep.SqlConnection;
                        UpdateControlsFont(LblStatusInstallationTarget, LblStatusSqlConnection);
                        // The second call sets the database label to regular and sets the SQL
                        // label bold a second time.
                        UpdateControlsFont(LblStatusDataBase, LblStatusSqlConnection);
                        SetNewMainControlChild(_ucSqlConnection);
                        _ucInstallationTarget.SetUcDataIntoManifest();
                        _ucSqlConnection.BindControls();
                        // Invoke runs the assignment on the thread that owns the picture box,
                        // whichever thread this step runs on.
                        PbInstallationTarget.Invoke((System.Action)(() => PbInstallationTarget.Image = Properties.Resources.success));
                        break;
                    // Stores the instance and admin login first, then starts the connection check;
                    // a checked SqlConnection report leads to CheckSqlConnectionIsValid.
                    case EnumStep.SqlConnection:
                        LoggingInstaller.LogDebug("SqlConnection wird validiert.", Log);
                        EnableNextButton(false);
                        _ucSqlConnection.SetSqlInstanceAndAdminLogin();
                        _ucSqlConnection.CheckSqlConnectionAndAdminLogin();

                        break;
                    // Stores the SQL data, starts the download and disables both buttons, so the
                    // user cannot leave the page until the download reports back.
                    case EnumStep.CheckSqlConnectionIsValid:
                        _enumTabStatus.ToStep = EnumStep.Download;
                        UpdateControlsFont(LblStatusSqlConnection, LblStatusDownload);
                        SetNewMainControlChild(_ucDownload);
                        _ucSqlConnection.SetUcDataIntoManifest();
                        _ucDownload.StartDownload();
                        PbSqlConnection.Image = Properties.Resources.success;
                        EnableNextButton(false);
                        EnablePrevButton(false);
                        break;
                    // Waits for a Download report, which ETabChangeEvent maps to DownloadFinished.
                    case EnumStep.Download:
                        break;
                    // Moves on only if the download page reports completion or the manifest is
                    // external. Otherwise ToStep falls back to SqlConnection and Next is enabled
                    // again, so the next press re-runs the SQL check and the download.
                    case EnumStep.DownloadFinished:
                        if (_ucDownload.DownloadFinished || CaptureThisManifest.ExternesManifest)
                        {
                            _enumTabStatus.ToStep = EnumStep.Extract;
                            // The downloaded file location is written into the manifest before
                            // extraction reads it.
                            _ucDownload.SetPathManifest();
                            UpdateControlsFont(LblStatusDownload, LblStatusExtract);
                            SetNewMainControlChild(_ucExtract);
                            _ucExtract.BindControls();
                            _ucExtract.StartExtract();
                            PbDownload.Image = Properties.Resources.success;
                            EnableNextButton(false);
                        }
                        else
                        {
                            _enumTabStatus.ToStep = EnumStep.SqlConnection;
                            EnableNextButton(true);
                        }
                        break;
                    // A forward press while on Extract starts extraction again.
                    case EnumStep.Extract:
                        _ucExtract.StartExtract();
                        EnableNextButton(false);
                        break;
                    // Reached from an ExtractFinished report. It creates the Windows task; a
                    // WindowsTask report maps ToStep to WindowsTask and calls back into the next
                    // case.
                    case EnumStep.ExtractFinished:
                        _enumTabStatus.ToStep = EnumStep.WindowsTask;
                        UpdateControlsFont(LblStatusExtract, LblStatusWindowsTask);
                        SetNewMainControlChild(_ucWindowsTask);
                        _ucWindowsTask.CreateWindowsTask();
                        PbExtract.Image = Properties.Resources.success;
                        break;
                    case EnumStep.WindowsTask:
                        // Starts database creation. The RestoreDatabase report sets ToStep either
                        // to the step it raises from or to RestoreDatabase.
                        _enumTabStatus.ToStep = EnumStep.RestoreDatabase;
                        UpdateControlsFont(LblStatusWindowsTask, LblStatusDataBase);
                        SetNewMainControlChild(_ucRestoreDatabase);
                        _ucRestoreDatabase.CreateDatabase();
                        PbWindowsTask.Invoke((System.Action)(() => PbWindowsTask.Image = Properties.Resources.success));
                        EnableNextButton(false);
                        break;
                    // Moves to WaitForRestoreDatabase and starts the updater. After both font
                    // calls, LblInstallation and the updater label are both bold; LblInstallation
                    // turns regular again only in the CaptureThisDienste case.
                    case EnumStep.RestoreDatabase:
                        _enumTabStatus.ToStep = EnumStep.WaitForRestoreDatabase;
                        UpdateControlsFont(LblStatusDataBase, LblInstallation);
                        UpdateControlsFont(LblStatusDataBase, LblStatusCaptureThisUpdater);
                        SetNewMainControlChild(_ucCaptureThisUpdater);
                        _ucCaptureThisUpdater.StartCtUpdater();
                        PbDataBase.Invoke((System.Action)(() => PbDataBase.Image = Properties.Resources.success));
                        EnableNextButton(false);
                        break;
                    // Waits for the updater's report; a CaptureThisUpdater report sets ToStep to
                    // CaptureThisUpdater and calls back.
                    case EnumStep.WaitForRestoreDatabase:
                        break;
                    case EnumStep.CaptureThisUpdater:
                        // Starts the license installation and disables Next until a report sets
                        // ToStep to ManuelleInstallation or CaptureThisLizenz.
                        _enumTabStatus.ToStep = EnumStep.ManuelleInstallation;
                        UpdateControlsFont(LblStatusCaptureThisUpdater, LblStatusCaptureThisLizenz);
                        SetNewMainControlChild(_ucCaptureThisLizenz);
                        _ucCaptureThisLizenz.StartInstallCaptureThisLizenz();
                        PbCaptureThisUpdater.Invoke((System.Action)(() => PbCaptureThisUpdater.Image = Properties.Resources.success));
                        EnableNextButton(false);
                        break;

                    // Both this case and CaptureThisLizenz lead to the services page. This one
                    // marks the license row done; the row hidden in NewManifest is not shown in
                    // this path.
                    case EnumStep.ManuelleInstallation:
                        LoggingInstaller.LogDebug("Nuance Schritt entfernt - weiter zu den Diensten.", Log);
                        _enumTabStatus.ToStep = EnumStep.CaptureThisDienste;
                        UpdateControlsFont(LblStatusOmniPage, LblStatusCaptureThisDienste);
                        UpdateControlsFont(LblStatusCaptureThisLizenz, LblStatusCaptureThisDienste);
                        SetNewMainControlChild(_ucDienste);
                        // Starts the service installation on the page's own thread.
                        _ucDienste.Invoke((System.Action)(() => _ucDienste.StartInstallServices()));
                        PbCaptureThisLizenz.Invoke((System.Action)(() => PbCaptureThisLizenz.Image = Properties.Resources.success));
                        EnableNextButton(false);
                        break;
                    // Same move as ManuelleInstallation, but it marks the hidden row's picture
                    // instead of the license row.
                    case EnumStep.CaptureThisLizenz:
                        _enumTabStatus.ToStep = EnumStep.CaptureThisDienste;
                        UpdateControlsFont(LblStatusOmniPage, LblStatusCaptureThisDienste);
                        UpdateControlsFont(LblStatusCaptureThisLizenz, LblStatusCaptureThisDienste);
                        SetNewMainControlChild(_ucDienste);
                        _ucDienste.Invoke((System.Action)(() => _ucDienste.StartInstallServices()));
                        PbNuance.Invoke((System.Action)(() => PbNuance.Image = Properties.Resources.success));
                        EnableNextButton(false);
                        break;
                    // Last working step. It shows the finish page, renames Next and enables Back;
                    // backward from Finish goes to the SQL step.
                    case EnumStep.CaptureThisDienste:
                        _enumTabStatus.ToStep = EnumStep.Finish;
                        UpdateControlsFont(LblStatusCaptureThisDienste, LblStatusFinish);
                        UpdateControlsFont(LblInstallation, LblStatusFinish);
                        SetNewMainControlChild(_ucFinish);
                        PbCaptureThisDienste.Invoke((System.Action)(() => PbCaptureThisDienste.Image = Properties.Resources.success));
                        NextButton.Invoke((System.Action)(() => NextButton.Text = @"Fertigstellen"));
                        EnablePrevButton(true);
                        break;
                    // Marks the last row done. If the finish page returns true, it starts
                    // LearningTool.exe from the Client folder under the install path, then closes
                    // the form either way. For example, an install path of C:\App gives
                    // C:\App\Client.
                    case EnumStep.Finish:
                        PbFinish.Image = Properties.Resources.success;
                        if (_ucFinish.StartCaptureThis())
                        {
                            var path = Path.Combine(CaptureThisManifest.CaptureThisInstallPath, "Client");
                            var exe = new ClsExe(path, "LearningTool.exe");
                            exe.StartExe();
                        }
                        Invoke((System.Action)Close);
                        break;
                    // Any other step, such as CheckSqlConnectionIsValid arriving without the
                    // external manifest, is also handled above; only steps with no case land here,
                    // and the exception is caught below so ToStep stays unchanged.
                    default:
                        throw new ArgumentOutOfRangeException(_enumTabStatus.ToStep.ToString());
                }
                // For the cases that only wait, such as Download, this rewrites the same step.
                Guard.SetCurrentTabStatus(_enumTabStatus.ToStep);
                CaptureThisManifest.CurrentStep = _enumTabStatus.ToStep;
            }
            catch (Exception x)
            {
                ExceptionHandler.Handle(x);
                LoggingInstaller.LogError(x, Log);
            }
        }

        /// <summary>
        /// Both button helpers use Invoke, so they work from any thread but need the button's
        /// window handle to exist.
        /// </summary>
        private void EnablePrevButton(bool btnBackwardEnabled)
        {
            BtnBackward.Invoke((System.Action)(() => BtnBackward.Enabled = btnBackwardEnabled));
        }

        private void EnableNextButton(bool nextButtonEnabled)
        {
            NextButton.Invoke((System.Action)(() => NextButton.Enabled = nextButtonEnabled));
        }

        /// <summary>
        /// Swaps the hosted page, marshalling to the panel's thread when needed. Clear removes the
        /// old page without disposing it, so the page can be shown again later.
        /// </summary>
        private void SetNewMainControlChild(Control childControl)
        {
            if (PlUserControlsMain.InvokeRequired)
            {
                PlUserControlsMain.Invoke((System.Action)(() =>
                {
                    LoggingInstaller.LogDebug("Switch to " + childControl.Name + " (invoke)", Log);
                    PlUserControlsMain.Controls.Clear();
                    PlUserControlsMain.Controls.Add(childControl);
                }));
            }
            else
            {
                LoggingInstaller.LogDebug("Switch to " + childControl.Name, Log);
                PlUserControlsMain.Controls.Clear();
                PlUserControlsMain.Controls.Add(childControl);
            }
        }

        /// <summary>
        /// Sets the previous step's label to regular and the current one to bold, each on its
        /// owning thread. Errors are only logged here and are not passed to ExceptionHandler.
        /// </summary>
        private void UpdateControlsFont(LabelControl lastStepControl, LabelControl currentStepControl)
        {
            try
            {
                if (lastStepControl.InvokeRequired)
                {
                    lastStepControl.Invoke((System.Action)(() => lastStepControl.Font = _defaultRegularFont));
                }
                else { lastStepControl.Font = _defaultRegularFont; }

                if (currentStepControl.InvokeRequired)
                {
                    currentStepControl.Invoke((System.Action)(() =>
                    {
                        LoggingInstaller.LogDebug("UpdateControlsFont " + currentStepControl.Name + " (invoke)", Log);
                        currentStepControl.Font = _defaultBoldFont;
                    }));
                }
                else
                {
                    LoggingInstaller.LogDebug("UpdateControlsFont " + currentStepControl.Name, Log);
                    currentStepControl.Font = _defaultBoldFont;
                }
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError($"{e}", Log);
            }
        }

        /// <summary>
        /// Back moves only from InstallationTarget, SqlConnection, Extract and Finish; the other
        /// listed steps do nothing. Steps with no case, such as CaptureThisUpdater, reach default,
        /// and the exception is caught below.
        /// </summary>
        private void ChangeTabStatusBackward()
        {
            try
            {
                LoggingInstaller.LogDebug($"ChangeTabStatusBackward: {_enumTabStatus.ToStep}", Log);
                switch (_enumTabStatus.ToStep)
                {
                    case EnumStep.SoftwareSelection:
                        break;

                    case EnumStep.InstallationTarget:
                        // With an external manifest this is the first page.
                        if (CaptureThisManifest.ExternesManifest) break;
                        _enumTabStatus.ToStep = EnumStep.SoftwareSelection;
                        LblStatusProductSelection.Font = _defaultBoldFont;
                        LblStatusInstallationTarget.Font = _defaultRegularFont;
                        PlUserControlsMain.Controls.Clear();
                        PlUserControlsMain.Controls.Add(_ucProductSelection);
                        // Refills the page's combo boxes before it is shown again; the back button
                        // is hidden because this is the first page.
                        _ucProductSelection.BindListsToCbs();
                        PbProductSelection.Image = null;
                        BtnBackward.Visible = false;
                        break;

                    case EnumStep.SqlConnection:
                        // Shows the target page again without rebinding it, so earlier input
                        // stays.
                        _enumTabStatus.ToStep = EnumStep.InstallationTarget;
                        LblStatusInstallationTarget.Font = _defaultBoldFont;
                        LblStatusSqlConnection.Font = _defaultRegularFont;
                        PlUserControlsMain.Controls.Clear();
                        PlUserControlsMain.Controls.Add(_ucInstallationTarget);
                        PbInstallationTarget.Image = null;
                        break;
                    // wird übersprungen wenn ein externes manifest vorhanden ist

                    case EnumStep.Download:
                        break;

                    case EnumStep.DownloadFinished:
                        break;

                    case EnumStep.Extract:
                        // Shows the download page again without starting a new download; forward
                        // from Download then waits for a download report.
                        _enumTabStatus.ToStep = EnumStep.Download;
                        LblStatusDownload.Font = _defaultBoldFont;
                        LblStatusExtract.Font = _defaultRegularFont;
                        PlUserControlsMain.Controls.Clear();
                        PlUserControlsMain.Controls.Add(_ucDownload);
                        PbDownload.Image = null;
                        break;

                    case EnumStep.ExtractFinished:
                        break;

                    case EnumStep.WindowsTask:
                        break;

                    case EnumStep.RestoreDatabase:
                        break;

                    case EnumStep.WaitForRestoreDatabase:
                        break;

                    case EnumStep.Finish:
                        // Clears the download flag, so returning through DownloadFinished needs a
                        // new download unless the manifest is external. Only the SQL row's check
                        // image is cleared; later rows keep theirs.
                        _ucDownload.DownloadFinished = false;
                        _enumTabStatus.ToStep = EnumStep.SqlConnection;
                        LblStatusSqlConnection.Font = _defaultBoldFont;
                        LblStatusFinish.Font = _defaultRegularFont;
                        PlUserControlsMain.Controls.Clear();
                        PlUserControlsMain.Controls.Add(_ucSqlConnection);
                        NextButton.Text = "Weiter";
                        PbSqlConnection.Image = null;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Keeps Guard and the manifest in step with the wizard, as the forward path does.
                Guard.SetCurrentTabStatus(_enumTabStatus.ToStep);
                CaptureThisManifest.CurrentStep = _enumTabStatus.ToStep;
            }
            catch (Exception x)
            {
                ExceptionHandler.Handle(x);
                LoggingInstaller.LogError(x, Log);
            }
        }

        /// <summary>
        /// If CreateManifest on the page throws, the previous manifest stays in use and _ucDownload
        /// keeps its old reference.
        /// </summary>
        private void CreateManifest()
        {
            try
            {
                CaptureThisManifest = _ucProductSelection.CreateManifest();
                _ucDownload.CaptureThisManifest = CaptureThisManifest;
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Enables Next from Guard.ProgressAllowed; the bool argument is not read. The assignment
        /// is not marshalled, and errors are written to the console and rethrown to the code that
        /// raised the event.
        /// </summary>
        private void Guard_SendProgressAllowed(object sender, bool e)
        {
            try
            {
                NextButton.Enabled = Guard.ProgressAllowed;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                throw;
            }
        }

        /// <summary>
        /// Handles every page report. Only the exact TabChangeEvent type is accepted; subclasses
        /// and other EventArgs are ignored. It blocks the calling thread for 800 ms before acting.
        /// A checked report picks the next ToStep, enables Next and runs the forward step; the
        /// Guard check there still applies.
        /// </summary>
        private void ETabChangeEvent(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(TabChangeEvent)) return;
                TabChangeEvent eProp = (TabChangeEvent)e;
                Thread.Sleep(800);
                if (eProp.Checked)
                {
                    switch (eProp.Step)
                    {
                        // Trace with FromStep set: a RestoreDatabase report with RaiseFromStep
                        // InstallationTarget sets ToStep to InstallationTarget, and the forward
                        // step starts the user check. When that check reports checked, this branch
                        // picks WindowsTask, and the forward step then goes on to database
                        // creation again.
                        case EnumStep.InstallationTarget:
                            // CheckWinUser
                            // RestoreDatabase
                            _enumTabStatus.ToStep = _enumTabStatus.FromStep.HasValue
                                ? EnumStep.WindowsTask
                                : EnumStep.CheckWinUserIsValid;
                            break;

                        // Same rule as InstallationTarget: a normal run proceeds to the download,
                        // while a run raised from the restore step goes back to WindowsTask.
                        case EnumStep.SqlConnection:
                            // CheckSqlConnection
                            _enumTabStatus.ToStep = _enumTabStatus.FromStep.HasValue
                                ? EnumStep.WindowsTask
                                : EnumStep.CheckSqlConnectionIsValid;
                            break;

                        case EnumStep.Download:
                            // Download
                            _enumTabStatus.ToStep = EnumStep.DownloadFinished;
                            break;

                        case EnumStep.Extract:
                            // Extract
                            _enumTabStatus.ToStep = EnumStep.ExtractFinished;
                            break;

                        // Maps to itself so the forward call runs the WindowsTask case, which
                        // moves on to the database.
                        case EnumStep.WindowsTask:
                            // CreateWindowsTask
                            _enumTabStatus.ToStep = EnumStep.WindowsTask;
                            break;

                        // FromStep is overwritten on every RestoreDatabase report, so a report
                        // with no RaiseFromStep clears it. The step then becomes RestoreDatabase,
                        // whose forward case starts the updater.
                        case EnumStep.RestoreDatabase:
                            // RestoreDatabase
                            _enumTabStatus.FromStep = eProp.RaiseFromStep;
                            _enumTabStatus.ToStep = eProp.RaiseFromStep ?? EnumStep.RestoreDatabase;
                            break;

                        case EnumStep.CaptureThisUpdater:
                            _enumTabStatus.ToStep = EnumStep.CaptureThisUpdater;
                            break;

                        case EnumStep.ManuelleInstallation:
                            _enumTabStatus.ToStep = EnumStep.ManuelleInstallation;
                            break;

                        case EnumStep.CaptureThisLizenz:
                            _enumTabStatus.ToStep = EnumStep.CaptureThisLizenz;
                            break;

                        case EnumStep.CaptureThisDienste:
                            // CaptureThisDienste
                            _enumTabStatus.ToStep = EnumStep.CaptureThisDienste;
                            break;

                        // An unlisted step throws; the exception is caught and logged below, so no
                        // forward move happens.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // Next is enabled before the forward call, and input cases inside that call
                    // may disable it again.
                    EnableNextButton(true);
                    ChangeTabStatusForward();
                }
                else
                {
                    switch (eProp.Step)
                    {
                        // wenn die Exe gestartet wird kommt Step 7
                        case EnumStep.StartExe:
                            MessageBoxAdapter.Show("Bitte Kopieren Sie den gesamten Installer Ordner auf den Applikationsserver.",
                                "Externer Download",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            ConvertManifest.ExportManifest(CaptureThisManifest);
                            // Passing a folder path to Process.Start opens it in the shell's file
                            // browser.
                            Process.Start(Application.StartupPath);
                            Close();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Saves the application settings on every close, including the close after the Finish
        /// step.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Properties.Settings.Default.Save();
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// A mailto: target opens the system's default mail program.
        /// </summary>
        private void LblValrezaEmail_Click(object sender, EventArgs e)
        {
            Process.Start("mailto:support@vendor.example");
        }

        /// <summary>
        /// Shows the hint and sets both labels bold; each call creates new Font objects from the
        /// current ones.
        /// </summary>
        private void LblValrezaEmail_MouseEnter(object sender, EventArgs e)
        {
            LblEmailHint.Visible = true;
            LblEmailHint.Font = new Font(LblEmailHint.Font, FontStyle.Bold);
            LblValrezaEmail.Font = new Font(LblValrezaEmail.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Reverses the hover change by hiding the hint and setting both fonts back to regular.
        /// </summary>
        private void LblValrezaEmail_MouseLeave(object sender, EventArgs e)
        {
            LblEmailHint.Visible = false;
            LblEmailHint.Font = new Font(LblEmailHint.Font, FontStyle.Regular);
            LblValrezaEmail.Font = new Font(LblValrezaEmail.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Double-clicking the bottom logo opens the log folder.
        /// </summary>
        private void companyPictureEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowLogFolder();
        }

        private void ShowLogFolder()
        {
            // The folder is taken from the current working directory, and nothing happens if it
            // does not exist.
            string logFolder = Path.Combine(Directory.GetCurrentDirectory(), "log");
            if (Directory.Exists(logFolder))
            {
                Process.Start("Explorer", logFolder);
            }
        }

        private void installerPictureEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var versionInfo = CurrentVersion.GetAssemblyFileVersion(Process.GetCurrentProcess());
            var versionString = $"{versionInfo.Major}.{versionInfo.Minor:00}.{versionInfo.Build:00}.{versionInfo.Revision:000}";
            var buildDateString = BuildDateTool.RetrieveLinkerTimestamp().ToString("yyyy-MM-dd HH:mm:ss");

            var message = $"Version: {versionString} {Environment.NewLine}Build-Date: {buildDateString}";
            MessageBoxAdapter.Show(message);
        }

        /// <summary>
        /// Disposes the designer component container when one exists, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a white bottom bar holds the contact labels, the logo and Back/Next. On
        /// the left, the status panel places thirteen label rows 35 pixels apart from y 91 to 511,
        /// each with a 20-pixel check image at x 195. On the right, the page panel holds the admin
        /// warning. The label clicks go to the debugger-only jumps, and Next calls
        /// BtnForward_Click.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Main));
            PlBottom = new Panel();
            LblEmailHint = new LabelControl();
            LblValrezaEmail = new LabelControl();
            companyPictureEdit = new PictureEdit();
            BtnBackward = new SimpleButton();
            NextButton = new SimpleButton();
            PlMain = new Panel();
            PlUserControls = new Panel();
            PlUserControlsMain = new Panel();
            LblAdminInfo = new LabelControl();
            PlStatus = new Panel();
            PbCaptureThisDienste = new PictureBox();
            PlStatusHeader = new Panel();
            LblInstallerVersion = new LabelControl();
            installerPictureEdit = new PictureEdit();
            LblStatusCaptureThisDienste = new LabelControl();
            PbNuance = new PictureBox();
            LblStatusProductSelection = new LabelControl();
            LblStatusOmniPage = new LabelControl();
            LblStatusDataBase = new LabelControl();
            PbFinish = new PictureBox();
            PbCaptureThisLizenz = new PictureBox();
            LblStatusFinish = new LabelControl();
            LblStatusDownload = new LabelControl();
            LblStatusCaptureThisLizenz = new LabelControl();
            PbProductSelection = new PictureBox();
            PbCaptureThisUpdater = new PictureBox();
            PbDownload = new PictureBox();
            LblStatusCaptureThisUpdater = new LabelControl();
            PbDataBase = new PictureBox();
            PbSqlConnection = new PictureBox();
            LblInstallation = new LabelControl();
            LblStatusSqlConnection = new LabelControl();
            PbInstallation = new PictureBox();
            PbInstallationTarget = new PictureBox();
            LblStatusExtract = new LabelControl();
            LblStatusInstallationTarget = new LabelControl();
            PbExtract = new PictureBox();
            LblStatusWindowsTask = new LabelControl();
            PbWindowsTask = new PictureBox();
            PlBottom.SuspendLayout();
            ((ISupportInitialize)companyPictureEdit.Properties).BeginInit();
            PlMain.SuspendLayout();
            PlUserControls.SuspendLayout();
            PlUserControlsMain.SuspendLayout();
            PlStatus.SuspendLayout();
            ((ISupportInitialize)PbCaptureThisDienste).BeginInit();
            PlStatusHeader.SuspendLayout();
            ((ISupportInitialize)installerPictureEdit.Properties).BeginInit();
            ((ISupportInitialize)PbNuance).BeginInit();
            ((ISupportInitialize)PbFinish).BeginInit();
            ((ISupportInitialize)PbCaptureThisLizenz).BeginInit();
            ((ISupportInitialize)PbProductSelection).BeginInit();
            ((ISupportInitialize)PbCaptureThisUpdater).BeginInit();
            ((ISupportInitialize)PbDownload).BeginInit();
            ((ISupportInitialize)PbDataBase).BeginInit();
            ((ISupportInitialize)PbSqlConnection).BeginInit();
            ((ISupportInitialize)PbInstallation).BeginInit();
            ((ISupportInitialize)PbInstallationTarget).BeginInit();
            ((ISupportInitialize)PbExtract).BeginInit();
            ((ISupportInitialize)PbWindowsTask).BeginInit();
            SuspendLayout();
            // 
            // PlBottom
            // 
            PlBottom.BackColor = Color.White;
            PlBottom.Controls.Add(LblEmailHint);
            PlBottom.Controls.Add(LblValrezaEmail);
            PlBottom.Controls.Add(companyPictureEdit);
            PlBottom.Controls.Add(BtnBackward);
            PlBottom.Controls.Add(NextButton);
            PlBottom.Dock = DockStyle.Bottom;
            PlBottom.Location = new Point(0, 615);
            PlBottom.Name = "PlBottom";
            PlBottom.Size = new Size(884, 46);
            PlBottom.TabIndex = 0;
            // 
            // LblEmailHint
            // 
            LblEmailHint.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblEmailHint.Appearance.Options.UseFont = true;
            LblEmailHint.Location = new Point(150, 14);
            LblEmailHint.Name = "LblEmailHint";
            LblEmailHint.Size = new Size(151, 16);
            LblEmailHint.TabIndex = 4;
            LblEmailHint.Text = "E-Mail Programm aufrufen";
            LblEmailHint.Visible = false;
            // 
            // LblValrezaEmail
            // 
            LblValrezaEmail.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblValrezaEmail.Appearance.Options.UseFont = true;
            LblValrezaEmail.Location = new Point(12, 14);
            LblValrezaEmail.Name = "LblValrezaEmail";
            LblValrezaEmail.Size = new Size(118, 16);
            LblValrezaEmail.TabIndex = 3;
            LblValrezaEmail.Text = "support@vendor.example";
            LblValrezaEmail.Click += LblValrezaEmail_Click;
            LblValrezaEmail.MouseEnter += LblValrezaEmail_MouseEnter;
            LblValrezaEmail.MouseLeave += LblValrezaEmail_MouseLeave;
            // 
            // companyPictureEdit
            // 
            companyPictureEdit.Cursor = Cursors.Default;
            companyPictureEdit.EditValue = Properties.Resources.new_cado_installer_logo;
            companyPictureEdit.Location = new Point(380, -3);
            companyPictureEdit.Name = "companyPictureEdit";
            companyPictureEdit.Properties.AllowFocused = false;
            companyPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            companyPictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            companyPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            companyPictureEdit.Size = new Size(129, 52);
            companyPictureEdit.TabIndex = 2;
            companyPictureEdit.MouseDoubleClick += companyPictureEdit_MouseDoubleClick;
            // 
            // BtnBackward
            // 
            BtnBackward.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnBackward.Location = new Point(718, 11);
            BtnBackward.Name = "BtnBackward";
            BtnBackward.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            BtnBackward.Size = new Size(75, 23);
            BtnBackward.TabIndex = 1;
            BtnBackward.Text = "Zurück";
            BtnBackward.Visible = false;
            BtnBackward.Click += BtnBackward_Click;
            // 
            // NextButton
            // 
            NextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            NextButton.Location = new Point(794, 11);
            NextButton.Name = "NextButton";
            NextButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            NextButton.Size = new Size(75, 23);
            NextButton.TabIndex = 0;
            NextButton.Text = "Weiter";
            NextButton.Click += BtnForward_Click;
            // 
            // PlMain
            // 
            PlMain.Controls.Add(PlUserControls);
            PlMain.Controls.Add(PlStatus);
            PlMain.Dock = DockStyle.Fill;
            PlMain.Location = new Point(0, 0);
            PlMain.Name = "PlMain";
            PlMain.Size = new Size(884, 615);
            PlMain.TabIndex = 3;
            // 
            // PlUserControls
            // 
            PlUserControls.BackColor = Color.White;
            PlUserControls.Controls.Add(PlUserControlsMain);
            PlUserControls.Dock = DockStyle.Fill;
            PlUserControls.Location = new Point(235, 0);
            PlUserControls.Name = "PlUserControls";
            PlUserControls.Size = new Size(649, 615);
            PlUserControls.TabIndex = 0;
            // 
            // PlUserControlsMain
            // 
            PlUserControlsMain.BackColor = Color.White;
            PlUserControlsMain.Controls.Add(LblAdminInfo);
            PlUserControlsMain.Location = new Point(6, 27);
            PlUserControlsMain.Name = "PlUserControlsMain";
            PlUserControlsMain.Size = new Size(638, 579);
            PlUserControlsMain.TabIndex = 0;
            // 
            // LblAdminInfo
            // 
            LblAdminInfo.Appearance.Font = new Font("Segoe UI Semibold", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblAdminInfo.Appearance.ForeColor = Color.Red;
            LblAdminInfo.Appearance.Options.UseFont = true;
            LblAdminInfo.Appearance.Options.UseForeColor = true;
            LblAdminInfo.Location = new Point(11, 226);
            LblAdminInfo.Name = "LblAdminInfo";
            LblAdminInfo.Size = new Size(606, 30);
            LblAdminInfo.TabIndex = 0;
            LblAdminInfo.Text = "Der Installer muss mit Administrator Rechten gestartet werden!";
            LblAdminInfo.Visible = false;
            // 
            // PlStatus
            // 
            PlStatus.BackColor = Color.White;
            PlStatus.Controls.Add(PbCaptureThisDienste);
            PlStatus.Controls.Add(PlStatusHeader);
            PlStatus.Controls.Add(LblStatusCaptureThisDienste);
            PlStatus.Controls.Add(PbNuance);
            PlStatus.Controls.Add(LblStatusProductSelection);
            PlStatus.Controls.Add(LblStatusOmniPage);
            PlStatus.Controls.Add(LblStatusDataBase);
            PlStatus.Controls.Add(PbFinish);
            PlStatus.Controls.Add(PbCaptureThisLizenz);
            PlStatus.Controls.Add(LblStatusFinish);
            PlStatus.Controls.Add(LblStatusDownload);
            PlStatus.Controls.Add(LblStatusCaptureThisLizenz);
            PlStatus.Controls.Add(PbProductSelection);
            PlStatus.Controls.Add(PbCaptureThisUpdater);
            PlStatus.Controls.Add(PbDownload);
            PlStatus.Controls.Add(LblStatusCaptureThisUpdater);
            PlStatus.Controls.Add(PbDataBase);
            PlStatus.Controls.Add(PbSqlConnection);
            PlStatus.Controls.Add(LblInstallation);
            PlStatus.Controls.Add(LblStatusSqlConnection);
            PlStatus.Controls.Add(PbInstallation);
            PlStatus.Controls.Add(PbInstallationTarget);
            PlStatus.Controls.Add(LblStatusExtract);
            PlStatus.Controls.Add(LblStatusInstallationTarget);
            PlStatus.Controls.Add(PbExtract);
            PlStatus.Controls.Add(LblStatusWindowsTask);
            PlStatus.Controls.Add(PbWindowsTask);
            PlStatus.Dock = DockStyle.Left;
            PlStatus.Location = new Point(0, 0);
            PlStatus.Name = "PlStatus";
            PlStatus.Size = new Size(235, 615);
            PlStatus.TabIndex = 0;
            // 
            // PbCaptureThisDienste
            // 
            PbCaptureThisDienste.Location = new Point(195, 472);
            PbCaptureThisDienste.Name = "PbCaptureThisDienste";
            PbCaptureThisDienste.Size = new Size(20, 20);
            PbCaptureThisDienste.SizeMode = PictureBoxSizeMode.Zoom;
            PbCaptureThisDienste.TabIndex = 32;
            PbCaptureThisDienste.TabStop = false;
            // 
            // PlStatusHeader
            // 
            PlStatusHeader.BackColor = Color.White;
            PlStatusHeader.Controls.Add(LblInstallerVersion);
            PlStatusHeader.Controls.Add(installerPictureEdit);
            PlStatusHeader.Dock = DockStyle.Top;
            PlStatusHeader.Location = new Point(0, 0);
            PlStatusHeader.Name = "PlStatusHeader";
            PlStatusHeader.Size = new Size(235, 79);
            PlStatusHeader.TabIndex = 0;
            // 
            // LblInstallerVersion
            // 
            LblInstallerVersion.Appearance.Font = new Font("Consolas", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblInstallerVersion.Appearance.ForeColor = Color.Silver;
            LblInstallerVersion.Appearance.Options.UseFont = true;
            LblInstallerVersion.Appearance.Options.UseForeColor = true;
            LblInstallerVersion.Location = new Point(59, 57);
            LblInstallerVersion.Name = "LblInstallerVersion";
            LblInstallerVersion.Size = new Size(140, 22);
            LblInstallerVersion.TabIndex = 33;
            LblInstallerVersion.Text = "Installer V1.1";
            // 
            // installerPictureEdit
            // 
            installerPictureEdit.Cursor = Cursors.Default;
            installerPictureEdit.EditValue = Properties.Resources.valreza_installer_logo;
            installerPictureEdit.Location = new Point(12, 5);
            installerPictureEdit.Name = "installerPictureEdit";
            installerPictureEdit.Properties.AllowFocused = false;
            installerPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            installerPictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            installerPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            installerPictureEdit.Size = new Size(187, 71);
            installerPictureEdit.TabIndex = 0;
            installerPictureEdit.MouseDoubleClick += installerPictureEdit_MouseDoubleClick;
            // 
            // LblStatusCaptureThisDienste
            // 
            LblStatusCaptureThisDienste.Location = new Point(30, 476);
            LblStatusCaptureThisDienste.Name = "LblStatusCaptureThisDienste";
            LblStatusCaptureThisDienste.Size = new Size(86, 13);
            LblStatusCaptureThisDienste.TabIndex = 31;
            LblStatusCaptureThisDienste.Text = "VALREZA Dienste";
            LblStatusCaptureThisDienste.Click += LblStatusCaptureThisDienste_Click;
            // 
            // PbNuance
            // 
            PbNuance.Location = new Point(195, 437);
            PbNuance.Name = "PbNuance";
            PbNuance.Size = new Size(20, 20);
            PbNuance.SizeMode = PictureBoxSizeMode.Zoom;
            PbNuance.TabIndex = 30;
            PbNuance.TabStop = false;
            // 
            // LblStatusProductSelection
            // 
            LblStatusProductSelection.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblStatusProductSelection.Appearance.Options.UseFont = true;
            LblStatusProductSelection.Location = new Point(20, 91);
            LblStatusProductSelection.Name = "LblStatusProductSelection";
            LblStatusProductSelection.Size = new Size(115, 21);
            LblStatusProductSelection.TabIndex = 0;
            LblStatusProductSelection.Text = "Produktauswahl";
            LblStatusProductSelection.Click += LblStatusProductSelection_Click;
            // 
            // LblStatusOmniPage
            // 
            LblStatusOmniPage.Location = new Point(30, 441);
            LblStatusOmniPage.Name = "LblStatusOmniPage";
            LblStatusOmniPage.Size = new Size(73, 13);
            LblStatusOmniPage.TabIndex = 29;
            LblStatusOmniPage.Text = "OmniPage OCR";
            LblStatusOmniPage.Click += LblStatusNuance_Click;
            // 
            // LblStatusDataBase
            // 
            LblStatusDataBase.Location = new Point(20, 301);
            LblStatusDataBase.Name = "LblStatusDataBase";
            LblStatusDataBase.Size = new Size(52, 13);
            LblStatusDataBase.TabIndex = 3;
            LblStatusDataBase.Text = "Datenbank";
            LblStatusDataBase.Click += LblStatusDataBase_Click;
            // 
            // PbFinish
            // 
            PbFinish.Location = new Point(195, 507);
            PbFinish.Name = "PbFinish";
            PbFinish.Size = new Size(20, 20);
            PbFinish.SizeMode = PictureBoxSizeMode.Zoom;
            PbFinish.TabIndex = 20;
            PbFinish.TabStop = false;
            // 
            // PbCaptureThisLizenz
            // 
            PbCaptureThisLizenz.Location = new Point(195, 402);
            PbCaptureThisLizenz.Name = "PbCaptureThisLizenz";
            PbCaptureThisLizenz.Size = new Size(20, 20);
            PbCaptureThisLizenz.SizeMode = PictureBoxSizeMode.Zoom;
            PbCaptureThisLizenz.TabIndex = 28;
            PbCaptureThisLizenz.TabStop = false;
            // 
            // LblStatusFinish
            // 
            LblStatusFinish.Location = new Point(20, 511);
            LblStatusFinish.Name = "LblStatusFinish";
            LblStatusFinish.Size = new Size(47, 13);
            LblStatusFinish.TabIndex = 19;
            LblStatusFinish.Text = "Abschluss";
            LblStatusFinish.Click += LblStatusFinish_Click;
            // 
            // LblStatusDownload
            // 
            LblStatusDownload.Location = new Point(20, 196);
            LblStatusDownload.Name = "LblStatusDownload";
            LblStatusDownload.Size = new Size(47, 13);
            LblStatusDownload.TabIndex = 1;
            LblStatusDownload.Text = "Download";
            LblStatusDownload.Click += LblStatusDownload_Click;
            // 
            // LblStatusCaptureThisLizenz
            // 
            LblStatusCaptureThisLizenz.Location = new Point(30, 406);
            LblStatusCaptureThisLizenz.Name = "LblStatusCaptureThisLizenz";
            LblStatusCaptureThisLizenz.Size = new Size(79, 13);
            LblStatusCaptureThisLizenz.TabIndex = 27;
            LblStatusCaptureThisLizenz.Text = "VALREZA Lizenz";
            LblStatusCaptureThisLizenz.Click += LblStatusCaptureThisLizenz_Click;
            // 
            // PbProductSelection
            // 
            PbProductSelection.Location = new Point(195, 91);
            PbProductSelection.Name = "PbProductSelection";
            PbProductSelection.Size = new Size(20, 20);
            PbProductSelection.SizeMode = PictureBoxSizeMode.Zoom;
            PbProductSelection.TabIndex = 7;
            PbProductSelection.TabStop = false;
            // 
            // PbCaptureThisUpdater
            // 
            PbCaptureThisUpdater.Location = new Point(195, 367);
            PbCaptureThisUpdater.Name = "PbCaptureThisUpdater";
            PbCaptureThisUpdater.Size = new Size(20, 20);
            PbCaptureThisUpdater.SizeMode = PictureBoxSizeMode.Zoom;
            PbCaptureThisUpdater.TabIndex = 26;
            PbCaptureThisUpdater.TabStop = false;
            // 
            // PbDownload
            // 
            PbDownload.Location = new Point(195, 192);
            PbDownload.Name = "PbDownload";
            PbDownload.Size = new Size(20, 20);
            PbDownload.SizeMode = PictureBoxSizeMode.Zoom;
            PbDownload.TabIndex = 8;
            PbDownload.TabStop = false;
            // 
            // LblStatusCaptureThisUpdater
            // 
            LblStatusCaptureThisUpdater.Location = new Point(30, 371);
            LblStatusCaptureThisUpdater.Name = "LblStatusCaptureThisUpdater";
            LblStatusCaptureThisUpdater.Size = new Size(89, 13);
            LblStatusCaptureThisUpdater.TabIndex = 25;
            LblStatusCaptureThisUpdater.Text = "VALREZA Updater";
            LblStatusCaptureThisUpdater.Click += LblCaptureThisUpdater_Click;
            // 
            // PbDataBase
            // 
            PbDataBase.Location = new Point(195, 297);
            PbDataBase.Name = "PbDataBase";
            PbDataBase.Size = new Size(20, 20);
            PbDataBase.SizeMode = PictureBoxSizeMode.Zoom;
            PbDataBase.TabIndex = 10;
            PbDataBase.TabStop = false;
            // 
            // PbSqlConnection
            // 
            PbSqlConnection.Location = new Point(195, 157);
            PbSqlConnection.Name = "PbSqlConnection";
            PbSqlConnection.Size = new Size(20, 20);
            PbSqlConnection.SizeMode = PictureBoxSizeMode.Zoom;
            PbSqlConnection.TabIndex = 24;
            PbSqlConnection.TabStop = false;
            // 
            // LblInstallation
            // 
            LblInstallation.Location = new Point(20, 336);
            LblInstallation.Name = "LblInstallation";
            LblInstallation.Size = new Size(53, 13);
            LblInstallation.TabIndex = 13;
            LblInstallation.Text = "Installation";
            // 
            // LblStatusSqlConnection
            // 
            LblStatusSqlConnection.Location = new Point(20, 161);
            LblStatusSqlConnection.Name = "LblStatusSqlConnection";
            LblStatusSqlConnection.Size = new Size(54, 13);
            LblStatusSqlConnection.TabIndex = 23;
            LblStatusSqlConnection.Text = "SQL Server";
            LblStatusSqlConnection.Click += LblStatusSqlConnection_Click;
            // 
            // PbInstallation
            // 
            PbInstallation.Location = new Point(195, 332);
            PbInstallation.Name = "PbInstallation";
            PbInstallation.Size = new Size(20, 20);
            PbInstallation.SizeMode = PictureBoxSizeMode.Zoom;
            PbInstallation.TabIndex = 14;
            PbInstallation.TabStop = false;
            // 
            // PbInstallationTarget
            // 
            PbInstallationTarget.Location = new Point(195, 122);
            PbInstallationTarget.Name = "PbInstallationTarget";
            PbInstallationTarget.Size = new Size(20, 20);
            PbInstallationTarget.SizeMode = PictureBoxSizeMode.Zoom;
            PbInstallationTarget.TabIndex = 22;
            PbInstallationTarget.TabStop = false;
            // 
            // LblStatusExtract
            // 
            LblStatusExtract.Location = new Point(20, 231);
            LblStatusExtract.Name = "LblStatusExtract";
            LblStatusExtract.Size = new Size(50, 13);
            LblStatusExtract.TabIndex = 15;
            LblStatusExtract.Text = "Entpacken";
            LblStatusExtract.Click += LblStatusExtract_Click;
            // 
            // LblStatusInstallationTarget
            // 
            LblStatusInstallationTarget.Location = new Point(20, 126);
            LblStatusInstallationTarget.Name = "LblStatusInstallationTarget";
            LblStatusInstallationTarget.Size = new Size(73, 13);
            LblStatusInstallationTarget.TabIndex = 21;
            LblStatusInstallationTarget.Text = "Installationsziel";
            LblStatusInstallationTarget.Click += LblStatusInstallationTarget_Click;
            // 
            // PbExtract
            // 
            PbExtract.Location = new Point(195, 227);
            PbExtract.Name = "PbExtract";
            PbExtract.Size = new Size(20, 20);
            PbExtract.SizeMode = PictureBoxSizeMode.Zoom;
            PbExtract.TabIndex = 16;
            PbExtract.TabStop = false;
            // 
            // LblStatusWindowsTask
            // 
            LblStatusWindowsTask.Location = new Point(20, 266);
            LblStatusWindowsTask.Name = "LblStatusWindowsTask";
            LblStatusWindowsTask.Size = new Size(68, 13);
            LblStatusWindowsTask.TabIndex = 17;
            LblStatusWindowsTask.Text = "Windows Task";
            LblStatusWindowsTask.Click += LblStatusWindowsTask_Click;
            // 
            // PbWindowsTask
            // 
            PbWindowsTask.Location = new Point(195, 262);
            PbWindowsTask.Name = "PbWindowsTask";
            PbWindowsTask.Size = new Size(20, 20);
            PbWindowsTask.SizeMode = PictureBoxSizeMode.Zoom;
            PbWindowsTask.TabIndex = 18;
            PbWindowsTask.TabStop = false;
            // 
            // Main
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(884, 661);
            Controls.Add(PlMain);
            Controls.Add(PlBottom);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            LookAndFeel.SkinMaskColor = Color.Transparent;
            LookAndFeel.SkinMaskColor2 = Color.Transparent;
            Name = "Main";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "VALREZA Installer";
            FormClosing += Main_FormClosing;
            PlBottom.ResumeLayout(false);
            PlBottom.PerformLayout();
            ((ISupportInitialize)companyPictureEdit.Properties).EndInit();
            PlMain.ResumeLayout(false);
            PlUserControls.ResumeLayout(false);
            PlUserControlsMain.ResumeLayout(false);
            PlUserControlsMain.PerformLayout();
            PlStatus.ResumeLayout(false);
            PlStatus.PerformLayout();
            ((ISupportInitialize)PbCaptureThisDienste).EndInit();
            PlStatusHeader.ResumeLayout(false);
            PlStatusHeader.PerformLayout();
            ((ISupportInitialize)installerPictureEdit.Properties).EndInit();
            ((ISupportInitialize)PbNuance).EndInit();
            ((ISupportInitialize)PbFinish).EndInit();
            ((ISupportInitialize)PbCaptureThisLizenz).EndInit();
            ((ISupportInitialize)PbProductSelection).EndInit();
            ((ISupportInitialize)PbCaptureThisUpdater).EndInit();
            ((ISupportInitialize)PbDownload).EndInit();
            ((ISupportInitialize)PbDataBase).EndInit();
            ((ISupportInitialize)PbSqlConnection).EndInit();
            ((ISupportInitialize)PbInstallation).EndInit();
            ((ISupportInitialize)PbInstallationTarget).EndInit();
            ((ISupportInitialize)PbExtract).EndInit();
            ((ISupportInitialize)PbWindowsTask).EndInit();
            ResumeLayout(false);
        }
    }
}
