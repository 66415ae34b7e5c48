/*
 * Combines seven guard rules for the installation target step into one progress decision. The
 * constructor creates each rule and subscribes SwitchProgressAllowed to its OnCheckValidation. Any
 * rule reporting a validation therefore triggers a fresh evaluation of every rule's current
 * RuleIsValid. Which rules count depends on two boolean rules: a valid service domain user adds
 * the user name and password rules, and a valid external download drops the drive check. The
 * result is published as a new GuardValidationEvent carrying the outcome and, when blocked, the
 * status texts.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules;
using valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget
{
   public class GuardUcInstallationTarget : IGuardUc
   {
      public GuardUcInstallationTarget()
      {
         // If any creation throws, the rules after it are never created and their fields stay
         // null.
         try
         {
            // create Guardrule for user Name
            GuardWinUserNameFormat = new GuardWinUserName();
            GuardWinUserNameFormat.OnCheckValidation += SwitchProgressAllowed;

            // create guardrule for password
            GuardWinUserPassword = new GuardWinUserPassword();
            GuardWinUserPassword.OnCheckValidation += SwitchProgressAllowed;

            // create guardrule for servicedomain user
            GuardWinUserServiceDomainUser = new GuardWinUserServiceDomainUser();
            GuardWinUserServiceDomainUser.OnCheckValidation += SwitchProgressAllowed;


            // creater Guardrule for Installationpath
            GuardInstallPath = new GuardInstallPath();
            GuardInstallPath.OnCheckValidation += SwitchProgressAllowed;

            // create guardrule for client name (in database)
            GuardClientName = new GuardClientName();
            GuardClientName.OnCheckValidation += SwitchProgressAllowed;

            // create Guardrule for external download
            GuardExternalDownload = new GuardExternalDownload();
            GuardExternalDownload.OnCheckValidation += SwitchProgressAllowed;

            // create Guardrule for drive exists
            GuardDriveExists = new GuardDriveExists();
            GuardDriveExists.OnCheckValidation += SwitchProgressAllowed;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public GuardWinUserName GuardWinUserNameFormat;
      public GuardWinUserPassword GuardWinUserPassword;
      public GuardWinUserServiceDomainUser GuardWinUserServiceDomainUser;
      public GuardInstallPath GuardInstallPath;

      public GuardClientName GuardClientName;
      public GuardExternalDownload GuardExternalDownload;
      public GuardDriveExists GuardDriveExists;

      #region GuardVariables
      public event EventHandler<EventArgs> OnProgressAllowed;


      public bool UcProgressAllowed { get; set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardUcInstallationTarget");
      #endregion

      #region methods GuardVariables

      public void SwitchProgressAllowed(object sender, EventArgs e)
      {
         try
         {
            // this function is called by a event from the guard class properties
            // if the variable is valid then check if all other variables are also valid
            if (e.GetType() != typeof(GuardValidationEvent)) return;
            // Decision table, for example: service domain user and external download both invalid
            // requires install path, client name and drive exists. Both valid requires user name,
            // password, install path and client name, but not the drive.
            if (GuardWinUserServiceDomainUser.RuleIsValid)
            {
               if (GuardExternalDownload.RuleIsValid)
               {
                  // Every listed rule is re-read on each event, so the result can change even when
                  // the triggering rule's own value did not.
                  UcProgressAllowed = GuardWinUserNameFormat.RuleIsValid && GuardWinUserPassword.RuleIsValid &&
                     GuardInstallPath.RuleIsValid && GuardClientName.RuleIsValid;
               }
               else
               {
                  UcProgressAllowed = GuardWinUserNameFormat.RuleIsValid && GuardWinUserPassword.RuleIsValid &&
                     GuardInstallPath.RuleIsValid && GuardClientName.RuleIsValid && GuardDriveExists.RuleIsValid;
               }
            }
            else
            {
               if (GuardExternalDownload.RuleIsValid)
               {
                  UcProgressAllowed = GuardInstallPath.RuleIsValid && GuardClientName.RuleIsValid;

               }
               else
               {
                  UcProgressAllowed = GuardInstallPath.RuleIsValid && GuardClientName.RuleIsValid && GuardDriveExists.RuleIsValid;
               }
            }

            // Status stays empty when progress is allowed. When blocked it lists the install path,
            // client name, user name and password texts, but not the drive or external download
            // rules.
            string status = "";
            // A separate try, so a failure while reading a StatusText is logged but the validation
            // event is still raised with an empty status.
            try
            {
               if (UcProgressAllowed == false)
                  status = $"GuardInstallPath: {GuardInstallPath.StatusText} | " +
                           $"GuardClientName: {GuardClientName.StatusText} " +
                           $"GuardWinUserName: {GuardWinUserNameFormat.StatusText} | " +
                           $"GuardWinUserPassword: {GuardWinUserPassword.StatusText}";
            }
            catch (Exception ex)
            {
               LoggingInstaller.LogError(ex, Log);
            }

            // Unlike the single-rule guards, listeners receive a freshly built event carrying the
            // combined result rather than the triggering rule's arguments.
            GuardValidationEvent guardValidationEvent = new GuardValidationEvent()
               {IsValid = UcProgressAllowed, InfoText = status};
            OnProgressAllowed?.Invoke(this, guardValidationEvent);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      #endregion
   }
}
