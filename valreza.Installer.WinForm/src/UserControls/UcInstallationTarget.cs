/*
 * Collects the assistant name, the install path, the external-download choice and an optional
 * service account for the installer wizard, checks each input as it changes and writes the results
 * into the shared manifest. The host calls BindControls to fill the boxes from the manifest,
 * SetUcDataIntoManifest to copy them back, and CheckUserExistsAndPassword to finish the step. That
 * last call either raises CheckWinUserEvent at once or starts an account check whose result
 * arrives in GuardWindowsUserCheckExists_OnCheckValidation. Most methods catch their own
 * exceptions, report them and log them, so a failing step leaves the control usable instead of
 * throwing to the caller.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget;
using valreza.Installer.ProgressGuard.WindowsUser;
using valreza.Installer.WinForm.Events;
using valreza.Installer.WinForm.Properties;
using DevExpress.XtraEditors;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    public partial class UcInstallationTarget : UserControl
    {
        /// <summary>
        /// Logger shared by all instances and passed to every LoggingInstaller call in this class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("UcInstallationTarget");

        /// <summary>
        /// Holds the validators that each input handler calls; the caller supplies them through the
        /// constructor.
        /// </summary>
        public GuardUcInstallationTarget GuardUcInstallationTarget;
        /// <summary>
        /// Supplies GuardWindowsUserCheckExists, which runs the account check and raises the event
        /// that reports its result.
        /// </summary>
        public GuardWindowsUser GuardWindowsUser;

        // ReSharper disable once InconsistentNaming
        private Color _defaultBorderColor;

        /// <summary>
        /// The same manifest object is read in BindControls and written by SetUcDataIntoManifest
        /// and by the name handler on every keystroke.
        /// </summary>
        public Helper.Manifest.Manifest CaptureThisManifest { get; }

        /// <summary>
        /// Raised only through RaiseEvent, with Step set to UcSqlConnection, to tell the wizard
        /// this step is done.
        /// </summary>
        public event UcSqlConnection.StartEventHandler CheckWinUserEvent;

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        /// <summary>
        /// The fields are assigned before InitializeComponent. The text assignments below come
        /// after it because the controls only exist from then on, and each assignment runs the
        /// change handler wired there.
        /// </summary>
        public UcInstallationTarget(Helper.Manifest.Manifest inputCaptureThisManifest, GuardUcInstallationTarget inputGuardUcInstallationTarget, GuardWindowsUser inputGuardWindowsUser)
        {
            try
            {
                SetDefaultBorderColor();
                CaptureThisManifest = inputCaptureThisManifest;
                GuardUcInstallationTarget = inputGuardUcInstallationTarget;
                GuardWindowsUser = inputGuardWindowsUser;

                InitializeComponent();

                // The placeholder goes into the manifest through the text box, so it must not
                // replace a name that an external manifest brings.
                if (string.IsNullOrWhiteSpace(CaptureThisManifest.NameOfAssistant))
                    TxtKundenName.Text = @"Name des Assistenten";

                // The designer gives these labels their own names as text, so they are cleared
                // until a check writes a result.
                LblCheckWinUserFormatValidAndExists.Text = "";
                LblCheckWinUserPasswordFormatValid.Text = "";

                // Only the label is shown here; hiding the checkbox for an external manifest
                // happens later in SetGuiWithExternalManifest.
                if (inputCaptureThisManifest.ExternerDownload)
                {
                    LblExternalDownloadEnabled.Visible = true;
                }

                // Prefills the account with the current login, e.g. domain OFFICE and user admin
                // gives OFFICE\admin. This assignment runs TxtServiceAccountName_EditValueChanged,
                // so the name-format guard checks the prefilled value at once.
                TxtServiceAccountName.Text = Environment.UserDomainName + "\\" + Environment.UserName;
                PbExternerDownload.ToolTip = "Ermöglicht Ihnen die Installation auf einem anderen Computer fortzusetzen,"
                       + Environment.NewLine +
                       "ohne dass Sie die Installationsdateien noch ein Mal herunterladen müssen."
                           + Environment.NewLine + Environment.NewLine +
                           "Fahren Sie zunächst auf diesem Computer die Installation mit dem Download fort."
                           + Environment.NewLine +
                           "Kopieren Sie daraufhin den Ordner des Installers auf den Computer auf dem CaptureThis!"
                           + Environment.NewLine +
                           "installiert werden soll und starten Sie den Installer erneut.";

                 PbServicesDomainUser.ToolTip = "Falls Sie Ihre Import/Export-Dokumente auf einem Netzwerklaufwerk speichern,"
                                      + Environment.NewLine +
                                      "muss der Applikations-Dienst mit einem seperatem Windows-Konto ausgeführt werden.";

                assistantNamePictureEdit.ToolTip =
                    "Vergeben Sie einen eindeutigen Namen. Das vereinfacht den Support und bei der Nutzung mehrerer Assistenten können diese leichter voneinander unterschieden werden.";
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }


        /// <summary>
        /// Parses the border color once, so BindControls can apply it to the four text boxes.
        /// </summary>
        private void SetDefaultBorderColor()
        {
            try
            {
                _defaultBorderColor = ColorTranslator.FromHtml("#ed6d05");
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        /// <summary>
        /// Writes to the same label that ResetWindowsUserCheckGuiStatus clears and the
        /// account-check handler fills, so the text lasts until one of those runs.
        /// </summary>
        public void SetStatusText(string input)
        {
            try
            {
                LblCheckWinUserFormatValidAndExists.Text = input;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Uses the manifest's assistant name if it has one, otherwise the selected product name,
        /// and so replaces the constructor's placeholder. Setting the text runs
        /// TxtKundenName_EditValueChanged, which writes the value back to the manifest.
        /// </summary>
        public void BindControls()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(CaptureThisManifest.NameOfAssistant))
                    TxtKundenName.Text = CaptureThisManifest.NameOfAssistant;
                else
                    TxtKundenName.Text = CaptureThisManifest.SelectedProduct;
                // Validates whatever the path box holds before it is replaced below; the designer
                // starts it as an empty string.
                if (Debugger.IsAttached || CaptureThisManifest.ExternesManifest)
                {
                    GuardUcInstallationTarget.GuardInstallPath.CheckValidation(TxtCaptureThisInstallPath.Text);
                }
                // Falls back to C:\VALREZA\ when the manifest has no path. Setting Text raises
                // TxtCaptureThisInstallPath_EditValueChanged, which runs the path and drive
                // checks.
                TxtCaptureThisInstallPath.Text = !string.IsNullOrWhiteSpace(CaptureThisManifest.CaptureThisInstallPath)
                    ? CaptureThisManifest.CaptureThisInstallPath
                    : @"C:\VALREZA\";
                // Runs last, after both boxes are set, and only changes which controls are
                // visible.
                SetGuiWithExternalManifest();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
            // These four lines are outside the try, so the borders are colored even when a step
            // above has thrown.
            TxtServiceAccountPassword.Properties.Appearance.BorderColor = _defaultBorderColor;
            TxtCaptureThisInstallPath.Properties.Appearance.BorderColor = _defaultBorderColor;
            TxtKundenName.Properties.Appearance.BorderColor = _defaultBorderColor;
            TxtServiceAccountName.Properties.Appearance.BorderColor = _defaultBorderColor;
        }

        private void SetGuiWithExternalManifest()
        {
            // The option to download files for another computer, and its info icon, are offered
            // only when the manifest did not come from outside.
            CbExternalInstallation.Visible = !CaptureThisManifest.ExternesManifest;
            PbExternerDownload.Visible = !CaptureThisManifest.ExternesManifest;
        }

        /// <summary>
        /// Any exception from the checks jumps to the catch and skips the remaining writes, but
        /// earlier writes stay. For example, if the password check throws, the name, path and
        /// ExternerDownload are already in the manifest while ServiceUser is not.
        /// </summary>
        public void SetUcDataIntoManifest()
        {
            try
            {
                LoggingInstaller.LogDebug("Setzt die Informationen aus dem UserControl ins Manifest", Log);
                var kundenName = TxtKundenName.Text;
                var installPath = TxtCaptureThisInstallPath.Text;
                
                //Überprüft die Informationen vor dem Weitergeben
                Checker.StringParameter(kundenName);
                Checker.StringParameter(installPath);
                // The instance is discarded; the construction only matters because a malformed
                // path throws here, before anything is written.
                new System.IO.DirectoryInfo(installPath);
                
                CaptureThisManifest.NameOfAssistant = kundenName;
                LoggingInstaller.LogDebug("Set NameOfAssistant: " + kundenName, Log);

                CaptureThisManifest.CaptureThisInstallPath = installPath;
                // The storage path is cleared each time the path is written.
                CaptureThisManifest.CaptureThisStoragePath = "";
                LoggingInstaller.LogDebug("Set TargetPath: " + installPath, Log);

                CaptureThisManifest.ExternerDownload = CbExternalInstallation.Checked;
                // Without a network-drive account the method returns here and leaves any existing
                // ServiceUser in the manifest untouched.
                if (!CbServicesDomainUser.Checked)
                    return;
                var domainUser = TxtServiceAccountName.Text;
                var password = TxtServiceAccountPassword.Text;
                
                Checker.StringParameter(domainUser);
                Checker.StringParameter(password);

                LoggingInstaller.LogDebug("Set DomainUser: " + domainUser, Log);
                CaptureThisManifest.ServiceUser = new Services.ServiceUser
                {
                    Name = domainUser,
                    Password = password
                };
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        /// <summary>
        /// When files are being downloaded for another computer, the path status icon is hidden,
        /// because the drive check on this machine no longer applies.
        /// </summary>
        private void CbExternalInstallation_CheckedChanged(object sender, EventArgs e)
        {
            GuardUcInstallationTarget.GuardExternalDownload.CheckValidation(CbExternalInstallation.Checked);
            PicCaptureThisInstallPath.Visible = !CbExternalInstallation.Checked;
        }
        
        /// <summary>
        /// The null-conditional call makes raising the event with no subscribers a no-op.
        /// </summary>
        protected virtual void OnWinUserCheckFinished(TabChangeEvent e)
        {
            CheckWinUserEvent?.Invoke(this, e);
        }

        private void RaiseEvent()
        {
            OnWinUserCheckFinished(new TabChangeEvent
            {
                Checked = true,
                Step = Interfaces.Enums.EnumStep.UcSqlConnection
            });
        }

        /// <summary>
        /// The guard receives the checked state, and the same state shows or hides all eight
        /// account controls together, so they never get out of step with each other.
        /// </summary>
        private void CbServicesDomainUser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                GuardUcInstallationTarget.GuardWinUserServiceDomainUser.CheckValidation(CbServicesDomainUser.Checked);

                LblServiceAccountName.Visible = CbServicesDomainUser.Checked;
                LblServiceAccountPassword.Visible = CbServicesDomainUser.Checked;
                TxtServiceAccountName.Visible = CbServicesDomainUser.Checked;
                TxtServiceAccountPassword.Visible = CbServicesDomainUser.Checked;

                PicServiceAccountName.Visible = CbServicesDomainUser.Checked;
                PicServiceAccountPassword.Visible = CbServicesDomainUser.Checked;
                LblCheckWinUserFormatValidAndExists.Visible = CbServicesDomainUser.Checked;
                LblCheckWinUserPasswordFormatValid.Visible = CbServicesDomainUser.Checked;

            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        /// <summary>
        /// Runs on every edit and also when BindControls sets the text. A path that fails at
        /// DirectoryInfo throws before the icon is cleared, so the old image stays while the
        /// tooltip shows the exception message.
        /// </summary>
        private void TxtCaptureThisInstallPath_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var installPath = TxtCaptureThisInstallPath.Text;
                new System.IO.DirectoryInfo(installPath);
                GuardUcInstallationTarget.GuardInstallPath.CheckValidation(installPath);

                // Clears the result of the previous edit, so a fixed path no longer shows an old
                // failure.
                PicCaptureThisInstallPath.Image = null;
                PicCaptureThisInstallPath.ToolTip = "";

                // The drive is checked only when the path rule passes; a path that fails the rule
                // leaves the icon empty.
                if (GuardUcInstallationTarget.GuardInstallPath.RuleIsValid)
                {
                    GuardUcInstallationTarget.GuardDriveExists.CheckValidation(installPath);

                    if (!GuardUcInstallationTarget.GuardDriveExists.RuleIsValid)
                    {
                        PicCaptureThisInstallPath.Image = Resources.failed;
                        // installPath[0] is the drive letter shown to the user, e.g. 'D' for
                        // D:\VALREZA\.
                        PicCaptureThisInstallPath.ToolTip = string.Format("Das Laufwerk {0} ist nicht erreichbar", installPath[0]);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
                PicCaptureThisInstallPath.ToolTip = ex.Message;
            }
        }
        private void TxtServiceAccountName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears both the name and the password results, because the existence check
                // covers the pair and either edit makes the old result stale.
                ResetWindowsUserCheckGuiStatus();
                GuardUcInstallationTarget.GuardWinUserNameFormat.CheckValidation(TxtServiceAccountName.Text);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        private void TxtServiceAccountPassword_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same reset as for the name, for the same reason, before the password guard runs.
                ResetWindowsUserCheckGuiStatus();
                GuardUcInstallationTarget.GuardWinUserPassword.CheckValidation(TxtServiceAccountPassword.Text);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        private void TxtKundenName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var userInput = TxtKundenName.Text;
                // The raw text goes into the manifest before normalization. If the normalized form
                // differs, setting Text below re-enters this handler and stores the normalized
                // value.
                CaptureThisManifest.NameOfAssistant = userInput;
                userInput = Helper.Manifest.CustomerNameNormalisation.NormalizeCustomerName(userInput);
                GuardUcInstallationTarget.GuardClientName.CheckValidation(userInput);
                // The comparison ends the re-entry: the handler stops once normalization returns
                // the text unchanged.
                if (userInput != TxtKundenName.Text)
                {
                    TxtKundenName.Text = userInput;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void GuardWindowsUserCheckExists_OnCheckValidation(object sender, EventArgs e)
        {
            try
            {
                // A wrong event type throws here and reaches the catch, which only logs, so the
                // inputs stay locked and the spinner keeps showing.
                var validationEvent = (ProgressGuard.Events.GuardValidationEvent)e;
                // Unlocks the inputs and hides the spinner that CheckUserExistsAndPassword turned
                // on, then clears the old results before writing new ones.
                AccountGuiControl(true);
                ResetWindowsUserCheckGuiStatus();
                if (GuardWindowsUser.GuardWindowsUserCheckExists.IsAccountExist)
                {
                    PicServiceAccountName.Image = Resources.success;
                    // The password result is shown only when the account exists; otherwise the
                    // password icon and text stay empty.
                    PicServiceAccountPassword.Image = GuardWindowsUser.GuardWindowsUserCheckExists.IsPasswordCorrect ? Resources.success : Resources.failed;
                    LblCheckWinUserPasswordFormatValid.Text = GuardWindowsUser.GuardWindowsUserCheckExists.StatusPassword;
                    LblCheckWinUserFormatValidAndExists.Text = GuardWindowsUser.GuardWindowsUserCheckExists.StatusAccount;
                }
                else
                {
                    PicServiceAccountName.Image = Resources.failed;
                    PicServiceAccountPassword.Image = null;
                    LblCheckWinUserPasswordFormatValid.Text = "";
                    LblCheckWinUserFormatValidAndExists.Text = GuardWindowsUser.GuardWindowsUserCheckExists.StatusAccount;
                }
                // Only a valid result moves the wizard on; otherwise the user stays on this step
                // with the inputs editable.
                if (validationEvent.IsValid)
                {
                    RaiseEvent();
                    return;
                }

            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public void CheckUserExistsAndPassword()
        {
            try
            {
                // Without a network-drive account there is nothing to verify, so the wizard moves
                // on at once. Otherwise the inputs stay locked and the spinner shows until
                // GuardWindowsUserCheckExists_OnCheckValidation runs.
                if (CbServicesDomainUser.Checked)
                {
                    ResetWindowsUserCheckGuiStatus();
                    AccountGuiControl(false);
                    // The account is built from the current box text, not from the manifest, so it
                    // does not depend on SetUcDataIntoManifest having run.
                    var windowsUser = new WindowsUser
                    {
                        Name = TxtServiceAccountName.Text,
                        Password = TxtServiceAccountPassword.Text
                    };
                    GuardWindowsUser.GuardWindowsUserCheckExists.CheckValidation(windowsUser);
                }
                else
                {
                    RaiseEvent();
                }
                // Removing the handler before adding it keeps one subscription, however many times
                // this method is called.
                GuardWindowsUser.GuardWindowsUserCheckExists.OnCheckValidation -= GuardWindowsUserCheckExists_OnCheckValidation;
                GuardWindowsUser.GuardWindowsUserCheckExists.OnCheckValidation += GuardWindowsUserCheckExists_OnCheckValidation;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Clears the icons and status texts for both account fields.
        /// </summary>
        private void ResetWindowsUserCheckGuiStatus()
        {
            try
            {
                PicServiceAccountName.Image = null;
                LblCheckWinUserFormatValidAndExists.Text = "";
                PicServiceAccountPassword.Image = null;
                LblCheckWinUserPasswordFormatValid.Text = "";
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
        /// <summary>
        /// Passing false shows the spinner and locks both account boxes while a check runs; passing
        /// true reverses both.
        /// </summary>
        private void AccountGuiControl(bool enable)
        {
            try
            {
                PicAccountCheckLoading.Visible = !enable;
                TxtServiceAccountName.Enabled = enable;
                TxtServiceAccountPassword.Enabled = enable;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
