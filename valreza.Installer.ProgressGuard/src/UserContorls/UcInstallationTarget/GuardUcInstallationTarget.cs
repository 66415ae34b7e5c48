/*
 * Combines seven installation-target rule objects into one go/no-go flag and reports it through
 * OnProgressAllowed. The constructor creates each rule and subscribes SwitchProgressAllowed to its
 * OnCheckValidation event, so whenever any rule runs its check, the whole flag is recomputed from
 * the current RuleIsValid values. Two of the rules decide which others count. The
 * service-domain-user rule brings the Windows name and password rules into play, and the
 * external-download rule takes the drive-exists rule out. Nothing here runs the rules' checks;
 * they report through their own events.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules;
using valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget
{
    public class GuardUcInstallationTarget : IGuardUc
    {
        /// <summary>
        /// Public so callers can run each rule's check directly; the resulting event comes back to
        /// SwitchProgressAllowed.
        /// </summary>
        public GuardWinUserName GuardWinUserNameFormat;
        public GuardWinUserPassword GuardWinUserPassword;
        public GuardWinUserServiceDomainUser GuardWinUserServiceDomainUser;
        public GuardInstallPath GuardInstallPath;
        public GuardClientName GuardClientName;
        public GuardExternalDownload GuardExternalDownload;
        public GuardDriveExists GuardDriveExists;

        private static readonly ILog Log = LogManager.GetLogger("GuardUcInstallationTarget");


        public event EventHandler<EventArgs> OnProgressAllowed;
        /// <summary>
        /// Has the bool default false until the first validation event is handled.
        /// </summary>
        public bool UcProgressAllowed { get; set; }


        public GuardUcInstallationTarget()
        {
            try
            {
                GuardWinUserNameFormat = new GuardWinUserName();
                // Each subscription follows its rule's creation; a rule without one would change
                // RuleIsValid without the flag ever being recomputed.
                GuardWinUserNameFormat.OnCheckValidation += SwitchProgressAllowed;
                GuardWinUserPassword = new GuardWinUserPassword();
                GuardWinUserPassword.OnCheckValidation += SwitchProgressAllowed;
                GuardWinUserServiceDomainUser = new GuardWinUserServiceDomainUser();
                GuardWinUserServiceDomainUser.OnCheckValidation += SwitchProgressAllowed;
                GuardInstallPath = new GuardInstallPath();
                GuardInstallPath.OnCheckValidation += SwitchProgressAllowed;
                GuardClientName = new GuardClientName();
                GuardClientName.OnCheckValidation += SwitchProgressAllowed;
                GuardExternalDownload = new GuardExternalDownload();
                GuardExternalDownload.OnCheckValidation += SwitchProgressAllowed;
                GuardDriveExists = new GuardDriveExists();
                GuardDriveExists.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception e)
            {
                // A constructor failure is only logged, so any rule not yet created stays null.
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Is Raised when an checkvalidation occurs. Checks all validations
        /// </summary>
        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                // The runtime type must be exactly GuardValidationEvent; a subclass or plain
                // EventArgs is ignored and no event is raised.
                if (e.GetType() != typeof(GuardValidationEvent)) return;
                // Example: with the service domain user valid and external download invalid, the
                // name, password, install path, client name and drive rules must all hold; with
                // both invalid, only install path, client name and drive count.
                if (GuardWinUserServiceDomainUser.RuleIsValid)
                {
                    // When the external download rule is valid, the drive-exists rule is not
                    // consulted at all.
                    if (GuardExternalDownload.RuleIsValid)
                    {
                        UcProgressAllowed = GuardWinUserNameFormat.RuleIsValid
                                            && GuardWinUserPassword.RuleIsValid
                                            && GuardInstallPath.RuleIsValid
                                            && GuardClientName.RuleIsValid;
                    }
                    else
                    {
                        UcProgressAllowed = GuardWinUserNameFormat.RuleIsValid
                                            && GuardWinUserPassword.RuleIsValid
                                            && GuardInstallPath.RuleIsValid
                                            && GuardClientName.RuleIsValid
                                            && GuardDriveExists.RuleIsValid;
                    }
                }
                else
                {
                    if (GuardExternalDownload.RuleIsValid)
                    {
                        UcProgressAllowed = GuardInstallPath.RuleIsValid
                                            && GuardClientName.RuleIsValid;
                    }
                    else
                    {
                        UcProgressAllowed = GuardInstallPath.RuleIsValid
                                            && GuardClientName.RuleIsValid
                                            && GuardDriveExists.RuleIsValid;
                    }
                }

                // Text is built only when progress is blocked, from the StatusText of four rules;
                // the drive, download and service-user rules add nothing. Its own try keeps a
                // failure while reading status texts from suppressing the event, which is then
                // sent with empty text.
                string infoText = "";
                try
                {
                    if(!UcProgressAllowed)
                        infoText = $@"GuardInstallPath: {GuardInstallPath.StatusText} | " +
                                    $"GuardClientName: {GuardClientName.StatusText} " +
                                    $"GuardWinUserName: {GuardWinUserNameFormat.StatusText} | GuardWinUserPassword: {GuardWinUserPassword.StatusText}";
                }
                catch (Exception exp)
                {
                    LoggingInstaller.LogError(exp, Log);
                }

                // Raised for allowed and blocked results alike, carrying both the flag and the
                // explanation.
                GuardValidationEvent eTarget = new GuardValidationEvent();
                eTarget.IsValid = UcProgressAllowed;
                eTarget.InfoText = infoText;
                OnProgressAllowed?.Invoke(this, eTarget);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
