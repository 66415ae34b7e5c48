/*
 * Boolean guard rule for the finish step that only sets its own named logger and inherits its
 * checks.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcFinish.UcFinishRules
{
   public class GuardInstallComplete : GuardBooleanRules
   {
      public GuardInstallComplete()
      {
         Log = LogManager.GetLogger("GuardInstallComplete");
      }


   }


}
