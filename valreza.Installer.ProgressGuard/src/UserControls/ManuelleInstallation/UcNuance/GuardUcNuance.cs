/*
 * Gates progress on the Nuance step by a single rule. The constructor creates a GuardNuanceExist
 * and subscribes SwitchProgressAllowed to its OnCheckValidation event. Each validation event then
 * copies the rule's RuleIsValid into UcProgressAllowed and forwards the same event arguments
 * through OnProgressAllowed.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcNuance.UcNuanceRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcNuance
{
   public class GuardUcNuance : IGuardUc
   {

      public event EventHandler<EventArgs> OnProgressAllowed;


      public bool UcProgressAllowed { get; set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardUcNuance");

      public GuardUcNuance()
      {
         try
         {
            // Progress stays blocked until the rule reports a validation.
            UcProgressAllowed = false;
            // Start to set all Guardrules to valid if they are not open from the beginning (or at least set the input to valid.
            // Guardrules for Gui:
            ValidationNuanceExist = new GuardNuanceExist();
            ValidationNuanceExist.OnCheckValidation += SwitchProgressAllowed;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public GuardNuanceExist ValidationNuanceExist;

      public void SwitchProgressAllowed(object sender, EventArgs e)
      {
         try
         {
            // Events whose arguments are not exactly GuardValidationEvent are ignored, since a
            // subclass also fails this exact type check. Ignored events leave UcProgressAllowed
            // unchanged and raise nothing.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            UcProgressAllowed = ValidationNuanceExist.RuleIsValid;
            OnProgressAllowed?.Invoke(this, e);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

   }


}
