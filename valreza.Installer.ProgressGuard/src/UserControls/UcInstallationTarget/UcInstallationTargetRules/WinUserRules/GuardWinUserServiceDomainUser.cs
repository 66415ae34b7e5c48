/*
 * Boolean guard rule for the service domain user choice. In GuardUcInstallationTarget its value
 * decides whether the user name and password rules count.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
{
   public class GuardWinUserServiceDomainUser : GuardBooleanRules
   {
      public GuardWinUserServiceDomainUser()
      {
         try
         {
            Log = LogManager.GetLogger("GuardWinUserServiceDomainUser");
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }


   }
}
