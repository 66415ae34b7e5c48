/*
 * Gates the final step on the GuardInstallComplete rule. Construction subscribes
 * SwitchProgressAllowed to the rule's OnCheckValidation. Each GuardValidationEvent then sets
 * UcProgressAllowed from RuleIsValid and is forwarded as is through OnProgressAllowed.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcFinish.UcFinishRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcFinish
{
   public class GuardUcFinish : IGuardUc
   {

      public event EventHandler<EventArgs> OnProgressAllowed;


      public bool UcProgressAllowed { get; set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardUcFinish");

      public GuardUcFinish()
      {
         try
         {
            // The initial state is blocked, so the step cannot be left before the rule reports.
            UcProgressAllowed = false;
            // Start to set all Guardrules to valid if they are not open from the beginning (or at least set the input to valid.
            // Guardrules for Gui:
            ValidationInstallComplete = new GuardInstallComplete();
            ValidationInstallComplete.OnCheckValidation += SwitchProgressAllowed;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public GuardInstallComplete ValidationInstallComplete;

      public void SwitchProgressAllowed(object sender, EventArgs e)
      {
         try
         {
            // Only arguments whose runtime type is exactly GuardValidationEvent are handled;
            // anything else returns silently.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            // The flag is read from the rule at event time rather than from the event arguments.
            UcProgressAllowed = ValidationInstallComplete.RuleIsValid;
            OnProgressAllowed?.Invoke(this, e);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

   }


}
