/*
 * Gates progress on the download step. The constructor creates a GuardDownloadFinshed rule and
 * subscribes SwitchProgressAllowed to its OnCheckValidation event. Every validation the rule
 * reports copies its RuleIsValid into UcProgressAllowed and is passed on unchanged to
 * OnProgressAllowed listeners.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcDownload.UcDownloadRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcDownload
{
   public class GuardUcDownload : IGuardUc
   {

      public event EventHandler<EventArgs> OnProgressAllowed;


      public bool UcProgressAllowed { get; set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardUcDownload");

      public GuardUcDownload()
      {
         try
         {
            // Starts blocked; only a validation event from the rule can allow progress.
            UcProgressAllowed = false;
            // Start to set all Guardrules to valid if they are not open from the beginning (or at least set the input to valid.
            // Guardrules for Gui:
            ValidationDownloadFinished = new GuardDownloadFinshed();
            ValidationDownloadFinished.OnCheckValidation += SwitchProgressAllowed;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public GuardDownloadFinshed ValidationDownloadFinished;

      public void SwitchProgressAllowed(object sender, EventArgs e)
      {
         try
         {
            // An exact type comparison, so only GuardValidationEvent instances update the flag;
            // other arguments return before OnProgressAllowed is raised.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            UcProgressAllowed = ValidationDownloadFinished.RuleIsValid;
            OnProgressAllowed?.Invoke(this, e);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

   }


}
