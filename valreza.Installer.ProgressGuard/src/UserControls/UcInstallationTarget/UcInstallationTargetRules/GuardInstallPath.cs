/*
 * String guard rule for the installation path that inherits its checks and only supplies a named
 * logger.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules
{
   public class GuardInstallPath : GuardStringRules
   {
      public GuardInstallPath()
      {
         Log = LogManager.GetLogger("GuardInstallPath");
      }
   }


}
