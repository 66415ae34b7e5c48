/*
 * Gates progress on the extraction step with one boolean rule, GuardExtractFinished. The
 * constructor wires the rule's OnCheckValidation to SwitchProgressAllowed, which mirrors the
 * rule's RuleIsValid into UcProgressAllowed and re-raises the incoming arguments as
 * OnProgressAllowed.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcExtract.UcExtractRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcExtract
{
   public class GuardUcExtract : IGuardUc
   {

      public event EventHandler<EventArgs> OnProgressAllowed;


      public bool UcProgressAllowed { get; set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardUcExtract");

      public GuardUcExtract()
      {
         try
         {
            // Blocked until the first validation event arrives from the rule.
            UcProgressAllowed = false;
            // Start to set all Guardrules to valid if they are not open from the beginning (or at least set the input to valid.
            // Guardrules for Gui:
            ValidationExtractFinished = new GuardExtractFinished();
            ValidationExtractFinished.OnCheckValidation += SwitchProgressAllowed;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public GuardExtractFinished ValidationExtractFinished;

      public void SwitchProgressAllowed(object sender, EventArgs e)
      {
         try
         {
            // Arguments of any other exact type are dropped without touching UcProgressAllowed.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            UcProgressAllowed = ValidationExtractFinished.RuleIsValid;
            // The original event arguments, not a new object, reach listeners, so they see
            // whatever the rule reported.
            OnProgressAllowed?.Invoke(this, e);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

   }


}
