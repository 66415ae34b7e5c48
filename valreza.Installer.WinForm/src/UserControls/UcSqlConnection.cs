/*
 * Implements the SQL Server page of the installer wizard, where the user enters a server or
 * instance name and picks Windows or SQL Server authentication. Each edit clears the previous
 * result and re-runs the matching field guard. A check copies the inputs into SqlCore and starts
 * the guard's connection and admin-login validation. Its result comes back through the guard's
 * OnCheckValidation event, subscribed in the constructor: a valid result raises CheckSqlEvent to
 * move to the Files step, and an invalid one shows error details and a SQL service check.
 * SetUcDataIntoManifest then writes the inputs back into the manifest's SqlData and decides
 * whether the server is local.
 */
namespace valreza.Installer.WinForm.Forms.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using valreza.AF.Presentation.Forms;
    using valreza.Installer.Helper;
    using valreza.Installer.Helper.Manifest;
    using valreza.Installer.Interfaces.Enums;
    using valreza.Installer.Logging;
    using valreza.Installer.ProgressGuard;
    using valreza.Installer.ProgressGuard.Events;
    using valreza.Installer.ProgressGuard.GuardRules;
    using valreza.Installer.ProgressGuard.Sql;
    using valreza.Installer.ProgressGuard.UserControls.UcSql;
    using valreza.Installer.SqlCore;
    using valreza.Installer.WinForm.Events;
    using valreza.Installer.WinForm.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using log4net;

    /// <summary>
    ///     Representation Sql page
    ///     API request initial to check the Sql connection
    /// </summary>
    public class UcSqlConnection : UserControl
    {
        /// <summary>
        ///     Log object reference
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(nameof(UcSqlConnection));

        /// <summary>
        ///     Reference to GuardUcSql class object
        /// </summary>
        public GuardUcSql GuardUcSql;

        /// <summary>
        ///     Reference to GuardSql class object
        /// </summary>
        public GuardSql GuardSql;

        /// <summary>
        ///     Reference to SqlCore class object
        /// </summary>
        public SqlCore SqlCore;

        /// <summary>
        ///     Reference to Sql status form class object
        /// </summary>
        private SqlStatusForm _sqlExceptionStatusForm;

        /// <summary>
        ///     Sql process status object
        /// </summary>
        private SqlExceptionStatus _sqlExceptionStatus;

        /// <summary>
        ///     Boolean to check if Sql connection is checking
        /// </summary>
        private bool _checkInProgress;

        /// <summary>
        ///     Reference to SqlDataSource class object
        /// </summary>
        public SqlDataSource SqlDataSource;

        /// Delegate that controls the startup if the check of the 
        /// username and password has been started and completed
        /// successfully
        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        /// <summary>
        ///     Event for starting CheckSqlInstanceAndAdminLogin
        /// </summary>
        public event StartEventHandler CheckSqlEvent;

        /// <summary>
        ///     Raises the event after the SQL check has finished
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSqlCheckFinished(TabChangeEvent e)
        {
            // The null-conditional invoke makes raising the event a no-op when no handler is
            // attached, so the wizard only advances if a listener has subscribed.
            CheckSqlEvent?.Invoke(this, e);
        }

        /// <summary>
        ///     Gets the Capture THIS! installer manifest
        /// </summary>
        public Manifest CaptureThisManifest { get; }

        /// <summary>
        ///     Constructor with manifest, guards and SQL core
        /// </summary>
        public UcSqlConnection
        (
            Manifest captureThisManifest,
            GuardUcSql inputGuardUcSql,
            SqlCore inputSqlCore,
            GuardSql guardSql
        )
        {
            // Any failure during construction is only logged, so the control may end up partly set
            // up; for example, if SqlData access throws, the guard result handler is never
            // subscribed and checks would get no feedback.
            try
            {
                // The manifest and guards must be assigned before InitializeComponent and
                // BindControls, because BindControls reads CaptureThisManifest and calls into
                // GuardUcSql.
                CaptureThisManifest = captureThisManifest;
                GuardUcSql = inputGuardUcSql;
                GuardSql = guardSql;
                SqlCore = inputSqlCore;
                SqlDataSource = new SqlDataSource();

                // Initializes the components of the control UcSQL
                InitializeComponent();

                // Bind data on controls
                BindControls();

                // Runs after BindControls so that the login fields are shown or hidden to match
                // the authentication mode, which may have been restored from the manifest.
                UserPasswordControlsController();

                // Overrides whatever BindControls restored: a blank or whitespace stored instance
                // name falls back to the local machine name. Assigning Text raises
                // EditValueChanged, which clears status images and runs the server-name guard.
                if (CaptureThisManifest.SqlData is not null)
                {
                    TxtSqlServerInstanceName.Text = string.IsNullOrWhiteSpace(CaptureThisManifest.SqlData.ServerInstanceName)
                        ? Environment.MachineName
                        : CaptureThisManifest.SqlData.ServerInstanceName;
                }
                else
                {
                    TxtSqlServerInstanceName.Text = Environment.MachineName;
                }

                // Receives the result of the SQL connection check by event
                GuardSql.GuardCheckSqlConnectionAndAdminLogin.OnCheckValidation += GuardCheckSqlConnectionAndAdminLoginOnCheckValidation;
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Sets Sql instance name and admin login into SQL core
        /// </summary>
        public void SetSqlInstanceAndAdminLogin()
        {
            // Copies the current inputs into the shared SqlCore; the connection check is later
            // given this same SqlCore instance, so this call sets which server and credentials it
            // uses.
            try
            {
                SqlCore.SetSqlInstanceAndAdminLogin
                (
                    TxtSqlServerInstanceName.Text,
                    RadioWindowsAuth.Checked,
                    TxtSqlAdminLoginName.Text,
                    TxtSqlAdminLoginPassword.Text
                );
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Checks the SQL connection and admin login
        /// </summary>
        public async void CheckSqlConnectionAndAdminLogin()
        {
            // This is async void, so callers cannot await it; its result arrives only through the
            // OnCheckValidation handler. The try also covers the code after the await.
            try
            {
                // Set before the check starts; the result handler clears it. After the two-second
                // wait the flag tells whether the result has already arrived.
                _checkInProgress = true;

                //Wenn externer Download, raise Event
                if (CaptureThisManifest.ExternerDownload)
                {
                    // For an external download the connection check is skipped and the wizard
                    // moves straight to the Files step.
                    RaiseEvent();
                }
                else
                {
                    // GUI disabler until checking completes
                    GuiDisabler(false);

                    // Show loading on status image only
                    PbConnectionTest.Image = Resources.loading;

                    // Call validation in GuardSql class
                    GuardSql.GuardCheckSqlConnectionAndAdminLogin.CheckValidation<SqlCore>(SqlCore);

                    // Waits two seconds on a pool thread so the UI stays responsive. The
                    // continuation returns to the UI thread, so the label can be set directly. If
                    // the result handler ran during the wait (or synchronously inside
                    // CheckValidation), the flag is false and the "takes long" label stays hidden.
                    await Task.Run(SetSqlTakesLongStatus);
                    if (_checkInProgress)
                    {
                        LblStatusTakesLong.Visible = true;
                    }
                }
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Waits before the status is shown if the check takes longer
        /// </summary>
        private void SetSqlTakesLongStatus()
        {
            // Blocks only the pool thread it runs on via Task.Run; the two-second value is the
            // delay before the slow-check notice appears.
            Thread.Sleep(2000);
        }

        /// <summary>
        ///     Applied after the check is done.
        ///     Provides feedback about the connectivity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GuardCheckSqlConnectionAndAdminLoginOnCheckValidation(object sender, EventArgs e)
        {
            // Also runs when the check finishes fast; both paths leave the inputs enabled again
            // and the slow-check label hidden.
            try
            {
                // Checking is complete, disable GUI disabler for new inputs
                _checkInProgress = false;
                GuiDisabler(true);

                // Hide the status shown when the check takes longer
                LblStatusTakesLong.Visible = false;

                // Gets the event of the status
                GuardValidationSqlEvent eve = (GuardValidationSqlEvent)e;

                // Set status images for results
                PbConnectionTest.Image = eve.IsServerRunning ? Resources.success : Resources.failed;

                // The login image is only updated when the server answered; otherwise it keeps
                // whatever it held, which is null after any input change.
                if (eve.IsServerRunning)
                {
                    PbConnectionTestLogin.Image = eve.IsAdmin ? Resources.success : Resources.failed;
                }


                /*
                  Since the Check SQL status service takes a bit longer to check,
                  it will be executed after connection test
                */
                _sqlExceptionStatus = eve.SqlExceptionStatus;

                // If wizard is valid (multiple checks), go to next page
                if (eve.IsValid)
                {
                    // A valid result raises the same Files-step event as the external-download
                    // branch; no error panel is shown.
                    RaiseEvent();
                }
                else
                {
                    // If validation is not correct show the SQL status and exception
                    SetSqlLabelStatus();

                    // Check the SQL service and show its status
                    CheckSqlServiceAndGetStatus();
                }
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Set Sql status and exception
        /// </summary>
        private void SetSqlLabelStatus()
        {
            // Shows the grey error panel and every status label before filling them; LblCheckTime
            // gets the local time of the failure in 24-hour form, e.g. "14:05".
            PErrorStatusBack.Visible = true;
            SqlLblStatusController(true);

            LblCheckTime.Text = $"{DateTime.Now:HH:mm}";

            // Reads the status from SqlCore rather than from the event copy stored in
            // _sqlExceptionStatus; each label keeps its designer text "leer" when its value is
            // blank.
            if (!string.IsNullOrWhiteSpace(SqlCore.SqlExceptionStatus.Short))
            {
                LblSqlStatus.Text = "• " + SqlCore.SqlExceptionStatus.Short;
            }

            if (!string.IsNullOrWhiteSpace(SqlCore.SqlExceptionStatus.Number.ToString()))
            {
                // Produces text such as "• SQL Exception Number: 18456" from whatever number
                // SqlCore recorded.
                LblSqlStatusNumber.Text = "• SQL Exception Number: " + SqlCore.SqlExceptionStatus.Number;
            }
        }

        /// <summary>
        ///     Check SQL Service and get status
        /// </summary>
        private async void CheckSqlServiceAndGetStatus()
        {
            // async void, started without waiting from the result handler, so the error panel
            // appears first and the service line fills in later.
            try
            {
                // Set visibility of label for service status
                LblSqlServiceStatus.Visible = true;

                // Set prepared loading gif
                PbSqlServiceCheckLoading.Visible = true;

                // Call check async method
                await GuardSql.GuardSqlCheckSqlService.CheckSqlServiceRunning();

                // Get event results
                GuardValidationSqlServiceEvent eve = GuardSql.GuardSqlCheckSqlService.GetEvent();

                // Set label text
                LblSqlServiceStatus.Text = "• " + eve.InfoText;

                // Set visibility of loading gif
                PbSqlServiceCheckLoading.Visible = false;
            }
            catch (Exception e)
            {
                // If the service check throws, the loading image stays visible and the label keeps
                // its previous text.
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Sets the SQL data into Manifest
        /// </summary>
        public void SetUcDataIntoManifest()
        {
            // Builds the complete SqlData from the current inputs and the manifest config; on an
            // exception SqlData keeps its previous value.
            try
            {
                // Set sql server instance name
                string serverInstanceName = TxtSqlServerInstanceName.Text;
                LoggingInstaller.LogDebug("serverInstanceName: " + serverInstanceName, Log);

                // Set database name
                string dataBase = CaptureThisManifest.Config.DatenBank.DatabasePrefix + CaptureThisManifest.ProfilName;
                // The database name is the configured prefix followed by the profile name, e.g.
                // prefix "CT_" and profile "Main" give "CT_Main".
                LoggingInstaller.LogDebug("dataBase: " + dataBase, Log);

                // Set Sql admin login name
                string adminLoginName = TxtSqlAdminLoginName.Text;
                LoggingInstaller.LogDebug("adminLoginName: " + adminLoginName, Log);

                // Set Sql admin login password
                string adminLoginPassword = TxtSqlAdminLoginPassword.Text;
                // Only a masked placeholder is written, and only while a debugger is attached; the
                // actual password text never reaches the log here.
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("adminLoginPassword: ********", Log);
                }

                // Set authentication of Sql connection
                bool integratedSecurity = RadioWindowsAuth.Checked;
                LoggingInstaller.LogDebug($"integratedSecurity: {integratedSecurity}", Log);

                // Set capture this login name
                string ctLoginName = CaptureThisManifest.Config.DatenBank.SqlCaptureThisUser;
                LoggingInstaller.LogDebug("ctLoginName: " + ctLoginName, Log);

                // Set capture this login password
                string ctLoginPassword = CaptureThisManifest.Config.DatenBank.SqlCaptureThisPw;
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("ctLoginPassword: ********", Log);
                }


                //pfüfen ob lokal , sonst hinweis auf manuelle BackupRestore.
                // The server name ends at the instance or at the port, e.g. "127.0.0.1,1433".
                var serverName = serverInstanceName.Split(new[] { '\\', '/', ',' })[0];
                // The name is compared to the machine name case-insensitively, so
                // "myhost\SQLEXPRESS" on machine "MYHOST" counts as local. An empty server field
                // yields an empty name, which is treated as external.
                var externalSqlServer = string.Equals(serverName, Environment.MachineName, StringComparison.InvariantCultureIgnoreCase) == false;
                if (externalSqlServer)
                {
                    if (new[] { "(local)", ".", "localhost", "127.0.0.1" }.Contains(serverName.ToLower()))
                        externalSqlServer = false;
                    else
                    {
                        // The German text tells the user the server is not local and the named
                        // database must be restored manually; the box blocks until OK is pressed,
                        // and SqlData is still written afterwards.
                        var message = 
                              $"SQL-Server '{serverName}' ist nicht lokal. "
                            + $"Datenbank '{dataBase}' muss manuell wiederhergestellt werden."
                            ;
                        // DefaultDesktopOnly shows the box on the active desktop without this
                        // control as owner.
                        valreza.AF.Presentation.Forms.MessageBoxAdapter.Show(
                            message,
                            null,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
                    }
                }


                // A new SqlData object replaces the previous one, so every value is taken from
                // this call's inputs and the manifest config.
                CaptureThisManifest.SqlData = new SqlData
                {
                    ServerInstanceName = serverInstanceName,
                    DataBase = dataBase,
                    AdminLoginName = adminLoginName,
                    AdminLoginPassword = adminLoginPassword,
                    IntegratedSecurity = integratedSecurity,
                    CtLoginName = ctLoginName,
                    CtLoginPassword = ctLoginPassword,
                    ExternalSqlServer = externalSqlServer
                };
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Enables or disables the input controls
        /// </summary>
        /// <param name="toggle"></param>
        private void GuiDisabler(bool toggle)
        {
            // false disables the five input controls while a check runs; true re-enables them. The
            // status button is not affected.
            try
            {
                TxtSqlServerInstanceName.Enabled = toggle;
                RadioWindowsAuth.Enabled = toggle;
                RadioServerAuth.Enabled = toggle;
                TxtSqlAdminLoginName.Enabled = toggle;
                TxtSqlAdminLoginPassword.Enabled = toggle;
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Raises the event to change to the files step
        /// </summary>
        private void RaiseEvent()
        {
            // Checked true with step Files is the only result this control signals; failures are
            // shown on the page and never raised.
            OnSqlCheckFinished(new TabChangeEvent { Checked = true, Step = EnumStep.Files });
        }

        /// <summary>
        ///     Binding data on controls
        /// </summary>
        public void BindControls()
        {
            // Public and called from the constructor; it expects InitializeComponent to have run,
            // because it writes to the designer controls.
            try
            {
                // Stored values, including the admin password, are restored only under a debugger
                // or when the manifest is external; otherwise the designer defaults remain.
                if (Debugger.IsAttached || CaptureThisManifest.ExternesManifest)
                {
                    // A null SqlData skips the restore, but the auth-mode guard and border colours
                    // below still run.
                    if (CaptureThisManifest.SqlData is not null)
                    {
                        // Bind data on controls
                        try
                        {
                            // Each assignment raises its EditValueChanged or CheckedChanged
                            // handler, which clears status and runs the matching guard.
                            TxtSqlServerInstanceName.Text = CaptureThisManifest.SqlData.ServerInstanceName;
                            TxtSqlAdminLoginName.Text = CaptureThisManifest.SqlData.AdminLoginName;
                            TxtSqlAdminLoginPassword.Text = CaptureThisManifest.SqlData.AdminLoginPassword;
                            // Setting both radios explicitly keeps the pair consistent with
                            // IntegratedSecurity, and RadioWindowsAuth's CheckedChanged then shows
                            // or hides the login fields.
                            RadioWindowsAuth.Checked = CaptureThisManifest.SqlData.IntegratedSecurity;
                            RadioServerAuth.Checked = !CaptureThisManifest.SqlData.IntegratedSecurity;

                            // Call validation in GuardUcSql class - admin login name
                            GuardUcSql.GuardSqlAdminLoginName.CheckValidation(TxtSqlAdminLoginName.Text);
                        }
                        catch (Exception e)
                        {
                            // The inner catch lets a failed restore still fall through to the
                            // auth-mode validation and border styling.
                            LoggingInstaller.LogError(e, Log);
                        }
                    }
                }

                // Call validation in GuardUcSql class - admin login authentication
                GuardUcSql.GuardSqlAdminSqlAuthMode.CheckValidation(RadioWindowsAuth.Checked);


                // Set border color back to orange after loading
                TxtSqlAdminLoginName.Properties.Appearance.BorderColor = ColorTranslator.FromHtml("#ed6d05");
                // Replaces the designer's OrangeRed borders with the hex orange shared by the
                // three text fields.
                TxtSqlServerInstanceName.Properties.Appearance.BorderColor = ColorTranslator.FromHtml("#ed6d05");
                TxtSqlAdminLoginPassword.Properties.Appearance.BorderColor = ColorTranslator.FromHtml("#ed6d05");
            }
            catch (Exception e)
            {
                // Unlike the other catches here, this one also passes the exception to
                // ExceptionHandler as well as logging it.
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Set admin login authentication based on toggle
        /// </summary>
        private void RadioWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Windows radio has a CheckedChanged handler; both radios share
            // RadioGroupIndex 1, so choosing the server radio unchecks this one and still triggers
            // it.
            try
            {
                // Any change of mode invalidates the last check, so the status images and error
                // panel are cleared first.
                SqlLblStatusController(false);

                // Controls user name and password
                UserPasswordControlsController();

                // Call validation in GuardUcSql class
                GuardUcSql.GuardSqlAdminSqlAuthMode.CheckValidation(RadioWindowsAuth.Checked);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Controller for admin user name and password visibility
        /// </summary>
        private void UserPasswordControlsController()
        {
            try
            {
                // If neither radio is checked, the login fields keep their current visibility.
                if (RadioWindowsAuth.Checked)
                {
                    LblSqlAdminUserName.Hide();
                    TxtSqlAdminLoginName.Hide();
                    LblSqlAdminUserPassword.Hide();
                    TxtSqlAdminLoginPassword.Hide();
                }
                else if (RadioServerAuth.Checked)
                {
                    LblSqlAdminUserName.Show();
                    TxtSqlAdminLoginName.Show();
                    LblSqlAdminUserPassword.Show();
                    TxtSqlAdminLoginPassword.Show();
                }
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        ///     Sql server instance input name changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSqlServerInstanceName_EditValueChanged(object sender, EventArgs e)
        {
            // Every edit hides the previous result, so no stale success or error is shown for the
            // new name.
            try
            {
                SqlLblStatusController(false);

                // Call validation in GuardUcSql class
                GuardUcSql.GuardSqlServer.CheckValidation(TxtSqlServerInstanceName.Text);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Sql admin login name changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSqlAdminLoginName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SqlLblStatusController(false);

                // Call validation in GuardUcSql class
                GuardUcSql.GuardSqlAdminLoginName.CheckValidation(TxtSqlAdminLoginName.Text);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Sql admin login password changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSqlAdminLoginPassword_EditValueChanged(object sender, EventArgs e)
        {
            // The password field has its own guard, separate from the login-name guard.
            try
            {
                SqlLblStatusController(false);

                // Call validation in GuardUcSql class
                GuardUcSql.GuardSqlAdminLoginPassword.CheckValidation(TxtSqlAdminLoginPassword.Text);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Opens the Sql core status form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowSqlCoreStatus_Click(object sender, EventArgs e)
        {
            // Each click opens a new status form; the field only keeps the latest one, and earlier
            // ones stay open.
            try
            {
                // Create status form on the fly
                _sqlExceptionStatusForm = new SqlStatusForm();

                // Show Sql status form
                _sqlExceptionStatusForm.Show();

                // Set status text into the status form
                _sqlExceptionStatusForm.SetStatusText(_sqlExceptionStatus);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Sql status visibility controller
        /// </summary>
        /// <param name="toggle"></param>
        private void SqlLblStatusController(bool toggle)
        {
            // One switch controls the error area as a group, so these controls are always shown or
            // hidden together.
            try
            {
                // Hiding also clears both connection result images; showing leaves them as set by
                // the result handler.
                if (!toggle)
                {
                    PbConnectionTest.Image = null;
                    PbConnectionTestLogin.Image = null;
                }

                BtnShowSqlCoreStatus.Visible = toggle;

                PbSqlStatus.Visible = toggle;
                LblSqlStatusNumber.Visible = toggle;
                LblSqlStatusHeading1.Visible = toggle;
                LblSqlStatusHeading2.Visible = toggle;

                LblSqlStatus.Visible = toggle;
                LblSqlServiceStatus.Visible = toggle;
                LblCheckTime.Visible = toggle;
                LblStatusBasicObligation.Visible = toggle;

                // LblStatusTakesLong is not part of this group, so the slow-check notice is
                // controlled only by the check and its result handler.
                PErrorStatusBack.Visible = toggle;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        ///     Component designer variables
        /// </summary>
        private readonly IContainer components = null;

        private Panel PlHeader;
        private LabelControl LblHeaderline;

        private LabelControl LblSqlAdminConnection;
        /// <summary>
        /// Shows the loading, success or failed image for reaching the server.
        /// </summary>
        private PictureBox PbConnectionTest;
        private PictureBox PbAuthModeStatus;
        private PictureBox PbRemoteStatus;
        private LabelControl LblSqlAuthMode;
        private LabelControl LblSqlRemote;
        private LabelControl LblSqlServerName;
        private TextEdit TxtSqlServerInstanceName;
        private CheckEdit RadioWindowsAuth;
        private CheckEdit RadioServerAuth;
        private LabelControl LblSqlAdminUserName;
        private LabelControl LblSqlAdminUserPassword;
        private TextEdit TxtSqlAdminLoginName;
        private TextEdit TxtSqlAdminLoginPassword;
        private Panel PlMain;
        private SimpleButton BtnShowSqlCoreStatus;
        private LabelControl LblSqlServiceStatus;
        private PictureBox PbSqlServiceCheckLoading;
        /// <summary>
        /// Shows success or failed for the admin login, set only when the server answered.
        /// </summary>
        private PictureBox PbConnectionTestLogin;
        private LabelControl LblSqlStatus;
        private LabelControl LblSqlStatusHeading1;
        private LabelControl LblSqlStatusHeading2;
        private PictureEdit PbSqlStatus;
        /// <summary>
        /// Made visible only when a check is still running after the two-second wait.
        /// </summary>
        private LabelControl LblStatusTakesLong;
        private LabelControl LblCheckTime;
        private LabelControl LblSqlStatusNumber;
        private LabelControl LblStatusBasicObligation;
        /// <summary>
        /// Grey panel drawn behind the error labels; it is shown and hidden together with them.
        /// </summary>
        private Panel PErrorStatusBack;
        private RichTextBox TbErrorStatusBack;


        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit dispose; child
            // controls are disposed through the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlAdminConnection = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlAuthMode = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlRemote = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlServerName = new DevExpress.XtraEditors.LabelControl();
            this.TxtSqlServerInstanceName = new DevExpress.XtraEditors.TextEdit();
            this.RadioWindowsAuth = new DevExpress.XtraEditors.CheckEdit();
            this.RadioServerAuth = new DevExpress.XtraEditors.CheckEdit();
            this.LblSqlAdminUserName = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlAdminUserPassword = new DevExpress.XtraEditors.LabelControl();
            this.TxtSqlAdminLoginName = new DevExpress.XtraEditors.TextEdit();
            this.TxtSqlAdminLoginPassword = new DevExpress.XtraEditors.TextEdit();
            this.PlMain = new System.Windows.Forms.Panel();
            this.LblStatusBasicObligation = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlStatusNumber = new DevExpress.XtraEditors.LabelControl();
            this.LblCheckTime = new DevExpress.XtraEditors.LabelControl();
            this.LblStatusTakesLong = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlStatusHeading2 = new DevExpress.XtraEditors.LabelControl();
            this.PbSqlStatus = new DevExpress.XtraEditors.PictureEdit();
            this.PbConnectionTestLogin = new System.Windows.Forms.PictureBox();
            this.LblSqlStatus = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlStatusHeading1 = new DevExpress.XtraEditors.LabelControl();
            this.LblSqlServiceStatus = new DevExpress.XtraEditors.LabelControl();
            this.PbSqlServiceCheckLoading = new System.Windows.Forms.PictureBox();
            this.BtnShowSqlCoreStatus = new DevExpress.XtraEditors.SimpleButton();
            this.PbConnectionTest = new System.Windows.Forms.PictureBox();
            this.PbAuthModeStatus = new System.Windows.Forms.PictureBox();
            this.PbRemoteStatus = new System.Windows.Forms.PictureBox();
            this.PErrorStatusBack = new System.Windows.Forms.Panel();
            this.TbErrorStatusBack = new System.Windows.Forms.RichTextBox();
            this.PlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlServerInstanceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioWindowsAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioServerAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlAdminLoginName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlAdminLoginPassword.Properties)).BeginInit();
            this.PlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbConnectionTestLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlServiceCheckLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbConnectionTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbAuthModeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRemoteStatus)).BeginInit();
            this.PErrorStatusBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlHeader
            // 
            this.PlHeader.BackColor = System.Drawing.Color.White;
            this.PlHeader.Controls.Add(this.LblHeaderline);
            this.PlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlHeader.Location = new System.Drawing.Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new System.Drawing.Size(638, 52);
            this.PlHeader.TabIndex = 4;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Segoe UI", 27.75F);
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(177, 50);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "SQL Server";
            // 
            // LblSqlAdminConnection
            // 
            this.LblSqlAdminConnection.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlAdminConnection.Appearance.Options.UseFont = true;
            this.LblSqlAdminConnection.Location = new System.Drawing.Point(392, 175);
            this.LblSqlAdminConnection.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblSqlAdminConnection.Name = "LblSqlAdminConnection";
            this.LblSqlAdminConnection.Size = new System.Drawing.Size(138, 21);
            this.LblSqlAdminConnection.TabIndex = 32;
            this.LblSqlAdminConnection.Text = "Admin Verbindung";
            this.LblSqlAdminConnection.Visible = false;
            // 
            // LblSqlAuthMode
            // 
            this.LblSqlAuthMode.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlAuthMode.Appearance.Options.UseFont = true;
            this.LblSqlAuthMode.Location = new System.Drawing.Point(392, 247);
            this.LblSqlAuthMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblSqlAuthMode.Name = "LblSqlAuthMode";
            this.LblSqlAuthMode.Size = new System.Drawing.Size(184, 21);
            this.LblSqlAuthMode.TabIndex = 28;
            this.LblSqlAuthMode.Text = "Authentifizierungsmodus";
            this.LblSqlAuthMode.Visible = false;
            // 
            // LblSqlRemote
            // 
            this.LblSqlRemote.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlRemote.Appearance.Options.UseFont = true;
            this.LblSqlRemote.Location = new System.Drawing.Point(392, 211);
            this.LblSqlRemote.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblSqlRemote.Name = "LblSqlRemote";
            this.LblSqlRemote.Size = new System.Drawing.Size(142, 21);
            this.LblSqlRemote.TabIndex = 24;
            this.LblSqlRemote.Text = "Remoteverbindung";
            this.LblSqlRemote.Visible = false;
            // 
            // LblSqlServerName
            // 
            this.LblSqlServerName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlServerName.Appearance.Options.UseFont = true;
            this.LblSqlServerName.Location = new System.Drawing.Point(7, 18);
            this.LblSqlServerName.Name = "LblSqlServerName";
            this.LblSqlServerName.Size = new System.Drawing.Size(218, 21);
            this.LblSqlServerName.TabIndex = 4;
            this.LblSqlServerName.Text = "Servername (inklusive Instanz)";
            // 
            // TxtSqlServerInstanceName
            // 
            this.TxtSqlServerInstanceName.Location = new System.Drawing.Point(7, 46);
            this.TxtSqlServerInstanceName.Name = "TxtSqlServerInstanceName";
            this.TxtSqlServerInstanceName.Properties.Appearance.BorderColor = System.Drawing.Color.OrangeRed;
            this.TxtSqlServerInstanceName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtSqlServerInstanceName.Properties.Appearance.Options.UseBorderColor = true;
            this.TxtSqlServerInstanceName.Properties.Appearance.Options.UseFont = true;
            this.TxtSqlServerInstanceName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtSqlServerInstanceName.Size = new System.Drawing.Size(325, 28);
            this.TxtSqlServerInstanceName.TabIndex = 34;
            this.TxtSqlServerInstanceName.EditValueChanged += new System.EventHandler(this.TxtSqlServerInstanceName_EditValueChanged);
            // 
            // RadioWindowsAuth
            // 
            this.RadioWindowsAuth.EditValue = true;
            this.RadioWindowsAuth.Location = new System.Drawing.Point(7, 81);
            this.RadioWindowsAuth.Name = "RadioWindowsAuth";
            this.RadioWindowsAuth.Properties.AllowFocused = false;
            this.RadioWindowsAuth.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RadioWindowsAuth.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.RadioWindowsAuth.Properties.Appearance.Options.UseBackColor = true;
            this.RadioWindowsAuth.Properties.Appearance.Options.UseFont = true;
            this.RadioWindowsAuth.Properties.Appearance.Options.UseTextOptions = true;
            this.RadioWindowsAuth.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.RadioWindowsAuth.Properties.Caption = "Windows-Authentifizierung";
            this.RadioWindowsAuth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.RadioWindowsAuth.Properties.RadioGroupIndex = 1;
            this.RadioWindowsAuth.Size = new System.Drawing.Size(283, 25);
            this.RadioWindowsAuth.TabIndex = 35;
            this.RadioWindowsAuth.CheckedChanged += new System.EventHandler(this.RadioWindowsAuth_CheckedChanged);
            // 
            // RadioServerAuth
            // 
            this.RadioServerAuth.Location = new System.Drawing.Point(7, 113);
            this.RadioServerAuth.Name = "RadioServerAuth";
            this.RadioServerAuth.Properties.AllowFocused = false;
            this.RadioServerAuth.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RadioServerAuth.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.RadioServerAuth.Properties.Appearance.Options.UseBackColor = true;
            this.RadioServerAuth.Properties.Appearance.Options.UseFont = true;
            this.RadioServerAuth.Properties.Appearance.Options.UseTextOptions = true;
            this.RadioServerAuth.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.RadioServerAuth.Properties.Caption = "SQL Server-Authentifizierung";
            this.RadioServerAuth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.RadioServerAuth.Properties.RadioGroupIndex = 1;
            this.RadioServerAuth.Size = new System.Drawing.Size(372, 25);
            this.RadioServerAuth.TabIndex = 36;
            this.RadioServerAuth.TabStop = false;
            // 
            // LblSqlAdminUserName
            // 
            this.LblSqlAdminUserName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlAdminUserName.Appearance.Options.UseFont = true;
            this.LblSqlAdminUserName.Location = new System.Drawing.Point(30, 148);
            this.LblSqlAdminUserName.Name = "LblSqlAdminUserName";
            this.LblSqlAdminUserName.Size = new System.Drawing.Size(105, 21);
            this.LblSqlAdminUserName.TabIndex = 37;
            this.LblSqlAdminUserName.Text = "Benutzername";
            // 
            // LblSqlAdminUserPassword
            // 
            this.LblSqlAdminUserPassword.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlAdminUserPassword.Appearance.Options.UseFont = true;
            this.LblSqlAdminUserPassword.Location = new System.Drawing.Point(30, 211);
            this.LblSqlAdminUserPassword.Name = "LblSqlAdminUserPassword";
            this.LblSqlAdminUserPassword.Size = new System.Drawing.Size(71, 21);
            this.LblSqlAdminUserPassword.TabIndex = 38;
            this.LblSqlAdminUserPassword.Text = "Kennwort";
            // 
            // TxtSqlAdminLoginName
            // 
            this.TxtSqlAdminLoginName.Location = new System.Drawing.Point(30, 176);
            this.TxtSqlAdminLoginName.Name = "TxtSqlAdminLoginName";
            this.TxtSqlAdminLoginName.Properties.Appearance.BorderColor = System.Drawing.Color.OrangeRed;
            this.TxtSqlAdminLoginName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtSqlAdminLoginName.Properties.Appearance.Options.UseBorderColor = true;
            this.TxtSqlAdminLoginName.Properties.Appearance.Options.UseFont = true;
            this.TxtSqlAdminLoginName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtSqlAdminLoginName.Size = new System.Drawing.Size(303, 28);
            this.TxtSqlAdminLoginName.TabIndex = 39;
            this.TxtSqlAdminLoginName.EditValueChanged += new System.EventHandler(this.TxtSqlAdminLoginName_EditValueChanged);
            // 
            // TxtSqlAdminLoginPassword
            // 
            this.TxtSqlAdminLoginPassword.Location = new System.Drawing.Point(30, 239);
            this.TxtSqlAdminLoginPassword.Name = "TxtSqlAdminLoginPassword";
            this.TxtSqlAdminLoginPassword.Properties.Appearance.BorderColor = System.Drawing.Color.OrangeRed;
            this.TxtSqlAdminLoginPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtSqlAdminLoginPassword.Properties.Appearance.Options.UseBorderColor = true;
            this.TxtSqlAdminLoginPassword.Properties.Appearance.Options.UseFont = true;
            this.TxtSqlAdminLoginPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtSqlAdminLoginPassword.Properties.PasswordChar = '*';
            this.TxtSqlAdminLoginPassword.Size = new System.Drawing.Size(303, 28);
            this.TxtSqlAdminLoginPassword.TabIndex = 40;
            this.TxtSqlAdminLoginPassword.EditValueChanged += new System.EventHandler(this.TxtSqlAdminLoginPassword_EditValueChanged);
            // 
            // PlMain
            // 
            this.PlMain.BackColor = System.Drawing.Color.White;
            this.PlMain.Controls.Add(this.LblStatusBasicObligation);
            this.PlMain.Controls.Add(this.LblSqlStatusNumber);
            this.PlMain.Controls.Add(this.LblCheckTime);
            this.PlMain.Controls.Add(this.LblStatusTakesLong);
            this.PlMain.Controls.Add(this.LblSqlStatusHeading2);
            this.PlMain.Controls.Add(this.PbSqlStatus);
            this.PlMain.Controls.Add(this.PbConnectionTestLogin);
            this.PlMain.Controls.Add(this.LblSqlStatus);
            this.PlMain.Controls.Add(this.LblSqlStatusHeading1);
            this.PlMain.Controls.Add(this.LblSqlServiceStatus);
            this.PlMain.Controls.Add(this.PbSqlServiceCheckLoading);
            this.PlMain.Controls.Add(this.BtnShowSqlCoreStatus);
            this.PlMain.Controls.Add(this.LblSqlAdminConnection);
            this.PlMain.Controls.Add(this.PbConnectionTest);
            this.PlMain.Controls.Add(this.PbAuthModeStatus);
            this.PlMain.Controls.Add(this.TxtSqlAdminLoginPassword);
            this.PlMain.Controls.Add(this.PbRemoteStatus);
            this.PlMain.Controls.Add(this.TxtSqlAdminLoginName);
            this.PlMain.Controls.Add(this.LblSqlAuthMode);
            this.PlMain.Controls.Add(this.LblSqlAdminUserPassword);
            this.PlMain.Controls.Add(this.LblSqlRemote);
            this.PlMain.Controls.Add(this.LblSqlAdminUserName);
            this.PlMain.Controls.Add(this.RadioServerAuth);
            this.PlMain.Controls.Add(this.RadioWindowsAuth);
            this.PlMain.Controls.Add(this.TxtSqlServerInstanceName);
            this.PlMain.Controls.Add(this.LblSqlServerName);
            this.PlMain.Controls.Add(this.PErrorStatusBack);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 52);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 520);
            this.PlMain.TabIndex = 5;
            // 
            // LblStatusBasicObligation
            // 
            this.LblStatusBasicObligation.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblStatusBasicObligation.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.LblStatusBasicObligation.Appearance.Options.UseBackColor = true;
            this.LblStatusBasicObligation.Appearance.Options.UseFont = true;
            this.LblStatusBasicObligation.Location = new System.Drawing.Point(48, 476);
            this.LblStatusBasicObligation.Name = "LblStatusBasicObligation";
            this.LblStatusBasicObligation.Size = new System.Drawing.Size(520, 17);
            this.LblStatusBasicObligation.TabIndex = 53;
            this.LblStatusBasicObligation.Text = "Wie der SQL-Server eingestellt sein muss entnehmen sie den Systemvoraussetzungen" +
    "";
            this.LblStatusBasicObligation.Visible = false;
            // 
            // LblSqlStatusNumber
            // 
            this.LblSqlStatusNumber.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblSqlStatusNumber.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblSqlStatusNumber.Appearance.Options.UseBackColor = true;
            this.LblSqlStatusNumber.Appearance.Options.UseFont = true;
            this.LblSqlStatusNumber.Location = new System.Drawing.Point(48, 390);
            this.LblSqlStatusNumber.Name = "LblSqlStatusNumber";
            this.LblSqlStatusNumber.Size = new System.Drawing.Size(26, 21);
            this.LblSqlStatusNumber.TabIndex = 52;
            this.LblSqlStatusNumber.Text = "leer";
            this.LblSqlStatusNumber.Visible = false;
            // 
            // LblCheckTime
            // 
            this.LblCheckTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblCheckTime.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.LblCheckTime.Appearance.Options.UseFont = true;
            this.LblCheckTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.LblCheckTime.Location = new System.Drawing.Point(3, 356);
            this.LblCheckTime.Name = "LblCheckTime";
            this.LblCheckTime.Size = new System.Drawing.Size(31, 17);
            this.LblCheckTime.TabIndex = 51;
            this.LblCheckTime.Text = "00:00";
            this.LblCheckTime.Visible = false;
            // 
            // LblStatusTakesLong
            // 
            this.LblStatusTakesLong.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblStatusTakesLong.Appearance.Options.UseFont = true;
            this.LblStatusTakesLong.Location = new System.Drawing.Point(370, 49);
            this.LblStatusTakesLong.Name = "LblStatusTakesLong";
            this.LblStatusTakesLong.Size = new System.Drawing.Size(265, 21);
            this.LblStatusTakesLong.TabIndex = 50;
            this.LblStatusTakesLong.Text = "Die Prüfung dauert länger als erwartet";
            this.LblStatusTakesLong.Visible = false;
            // 
            // LblSqlStatusHeading2
            // 
            this.LblSqlStatusHeading2.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblSqlStatusHeading2.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlStatusHeading2.Appearance.Options.UseBackColor = true;
            this.LblSqlStatusHeading2.Appearance.Options.UseFont = true;
            this.LblSqlStatusHeading2.Location = new System.Drawing.Point(48, 339);
            this.LblSqlStatusHeading2.Name = "LblSqlStatusHeading2";
            this.LblSqlStatusHeading2.Size = new System.Drawing.Size(430, 21);
            this.LblSqlStatusHeading2.TabIndex = 49;
            this.LblSqlStatusHeading2.Text = "Folgende Information können helfen das Problem zu lösen:";
            this.LblSqlStatusHeading2.Visible = false;
            // 
            // PbSqlStatus
            // 
            this.PbSqlStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.PbSqlStatus.EditValue = global::valreza.Installer.WinForm.Properties.Resources.unknown;
            this.PbSqlStatus.Location = new System.Drawing.Point(4, 327);
            this.PbSqlStatus.Name = "PbSqlStatus";
            this.PbSqlStatus.Properties.AllowFocused = false;
            this.PbSqlStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PbSqlStatus.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PbSqlStatus.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PbSqlStatus.Size = new System.Drawing.Size(25, 25);
            this.PbSqlStatus.TabIndex = 48;
            this.PbSqlStatus.ToolTip = "Ermöglicht Ihnen die Installation auf einem anderen Computer fortzusetzen, ohne da" +
    "ss Sie die Installationsdatein noch ein mal herrunterladen müssen";
            this.PbSqlStatus.Visible = false;
            // 
            // PbConnectionTestLogin
            // 
            this.PbConnectionTestLogin.Location = new System.Drawing.Point(339, 176);
            this.PbConnectionTestLogin.Name = "PbConnectionTestLogin";
            this.PbConnectionTestLogin.Size = new System.Drawing.Size(26, 28);
            this.PbConnectionTestLogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbConnectionTestLogin.TabIndex = 47;
            this.PbConnectionTestLogin.TabStop = false;
            // 
            // LblSqlStatus
            // 
            this.LblSqlStatus.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblSqlStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblSqlStatus.Appearance.Options.UseBackColor = true;
            this.LblSqlStatus.Appearance.Options.UseFont = true;
            this.LblSqlStatus.Location = new System.Drawing.Point(48, 363);
            this.LblSqlStatus.Name = "LblSqlStatus";
            this.LblSqlStatus.Size = new System.Drawing.Size(26, 21);
            this.LblSqlStatus.TabIndex = 46;
            this.LblSqlStatus.Text = "leer";
            this.LblSqlStatus.Visible = false;
            // 
            // LblSqlStatusHeading1
            // 
            this.LblSqlStatusHeading1.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblSqlStatusHeading1.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblSqlStatusHeading1.Appearance.Options.UseBackColor = true;
            this.LblSqlStatusHeading1.Appearance.Options.UseFont = true;
            this.LblSqlStatusHeading1.Location = new System.Drawing.Point(48, 318);
            this.LblSqlStatusHeading1.Name = "LblSqlStatusHeading1";
            this.LblSqlStatusHeading1.Size = new System.Drawing.Size(554, 21);
            this.LblSqlStatusHeading1.TabIndex = 45;
            this.LblSqlStatusHeading1.Text = "Aufgrund eines SQL-Problems kann die Installation nicht fortgesetzt werden";
            this.LblSqlStatusHeading1.Visible = false;
            // 
            // LblSqlServiceStatus
            // 
            this.LblSqlServiceStatus.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LblSqlServiceStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblSqlServiceStatus.Appearance.Options.UseBackColor = true;
            this.LblSqlServiceStatus.Appearance.Options.UseFont = true;
            this.LblSqlServiceStatus.Location = new System.Drawing.Point(48, 417);
            this.LblSqlServiceStatus.Name = "LblSqlServiceStatus";
            this.LblSqlServiceStatus.Size = new System.Drawing.Size(26, 21);
            this.LblSqlServiceStatus.TabIndex = 44;
            this.LblSqlServiceStatus.Text = "leer";
            this.LblSqlServiceStatus.Visible = false;
            // 
            // PbSqlServiceCheckLoading
            // 
            this.PbSqlServiceCheckLoading.Image = global::valreza.Installer.WinForm.Properties.Resources.loading;
            this.PbSqlServiceCheckLoading.Location = new System.Drawing.Point(3, 379);
            this.PbSqlServiceCheckLoading.Name = "PbSqlServiceCheckLoading";
            this.PbSqlServiceCheckLoading.Size = new System.Drawing.Size(26, 28);
            this.PbSqlServiceCheckLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbSqlServiceCheckLoading.TabIndex = 43;
            this.PbSqlServiceCheckLoading.TabStop = false;
            this.PbSqlServiceCheckLoading.Visible = false;
            // 
            // BtnShowSqlCoreStatus
            // 
            this.BtnShowSqlCoreStatus.AllowFocus = false;
            this.BtnShowSqlCoreStatus.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.BtnShowSqlCoreStatus.Appearance.Options.UseFont = true;
            this.BtnShowSqlCoreStatus.Location = new System.Drawing.Point(45, 443);
            this.BtnShowSqlCoreStatus.Margin = new System.Windows.Forms.Padding(2);
            this.BtnShowSqlCoreStatus.Name = "BtnShowSqlCoreStatus";
            this.BtnShowSqlCoreStatus.Size = new System.Drawing.Size(143, 28);
            this.BtnShowSqlCoreStatus.TabIndex = 41;
            this.BtnShowSqlCoreStatus.Text = "Fehler Details anzeigen";
            this.BtnShowSqlCoreStatus.Visible = false;
            this.BtnShowSqlCoreStatus.Click += new System.EventHandler(this.BtnShowSqlCoreStatus_Click);
            // 
            // PbConnectionTest
            // 
            this.PbConnectionTest.Location = new System.Drawing.Point(338, 46);
            this.PbConnectionTest.Name = "PbConnectionTest";
            this.PbConnectionTest.Size = new System.Drawing.Size(26, 28);
            this.PbConnectionTest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbConnectionTest.TabIndex = 8;
            this.PbConnectionTest.TabStop = false;
            // 
            // PbAuthModeStatus
            // 
            this.PbAuthModeStatus.Location = new System.Drawing.Point(588, 247);
            this.PbAuthModeStatus.Margin = new System.Windows.Forms.Padding(2);
            this.PbAuthModeStatus.Name = "PbAuthModeStatus";
            this.PbAuthModeStatus.Size = new System.Drawing.Size(20, 20);
            this.PbAuthModeStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbAuthModeStatus.TabIndex = 31;
            this.PbAuthModeStatus.TabStop = false;
            // 
            // PbRemoteStatus
            // 
            this.PbRemoteStatus.Location = new System.Drawing.Point(588, 211);
            this.PbRemoteStatus.Margin = new System.Windows.Forms.Padding(2);
            this.PbRemoteStatus.Name = "PbRemoteStatus";
            this.PbRemoteStatus.Size = new System.Drawing.Size(20, 20);
            this.PbRemoteStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbRemoteStatus.TabIndex = 30;
            this.PbRemoteStatus.TabStop = false;
            // 
            // PErrorStatusBack
            // 
            this.PErrorStatusBack.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PErrorStatusBack.Controls.Add(this.TbErrorStatusBack);
            this.PErrorStatusBack.Location = new System.Drawing.Point(35, 313);
            this.PErrorStatusBack.Name = "PErrorStatusBack";
            this.PErrorStatusBack.Padding = new System.Windows.Forms.Padding(12, 8, 5, 5);
            this.PErrorStatusBack.Size = new System.Drawing.Size(587, 188);
            this.PErrorStatusBack.TabIndex = 54;
            this.PErrorStatusBack.Visible = false;
            // 
            // TbErrorStatusBack
            // 
            this.TbErrorStatusBack.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TbErrorStatusBack.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TbErrorStatusBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbErrorStatusBack.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.TbErrorStatusBack.Location = new System.Drawing.Point(12, 8);
            this.TbErrorStatusBack.Name = "TbErrorStatusBack";
            this.TbErrorStatusBack.ReadOnly = true;
            this.TbErrorStatusBack.Size = new System.Drawing.Size(570, 175);
            this.TbErrorStatusBack.TabIndex = 36;
            this.TbErrorStatusBack.Text = "";
            this.TbErrorStatusBack.Visible = false;
            // 
            // UcSqlConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcSqlConnection";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlServerInstanceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioWindowsAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioServerAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlAdminLoginName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtSqlAdminLoginPassword.Properties)).EndInit();
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbConnectionTestLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlServiceCheckLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbConnectionTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbAuthModeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRemoteStatus)).EndInit();
            this.PErrorStatusBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
