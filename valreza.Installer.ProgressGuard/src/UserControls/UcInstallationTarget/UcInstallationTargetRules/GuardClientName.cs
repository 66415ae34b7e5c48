/*
 * String guard rule for the client name that only sets its own logger.
 */
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules
{
   public class GuardClientName : GuardRules.GuardStringRules
   {
      public GuardClientName()
      {
         Log = LogManager.GetLogger("GuardClientName");
      }


   }
}
