/*
 * String guard rule for the Windows account password. It adds only a named logger, assigned inside
 * a try that logs any failure.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
{
   public class GuardWinUserPassword : GuardStringRules
   {
      public GuardWinUserPassword()
      {
         try
         {
            Log = LogManager.GetLogger("GuardWinUserPassword");
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

   

   }
}
