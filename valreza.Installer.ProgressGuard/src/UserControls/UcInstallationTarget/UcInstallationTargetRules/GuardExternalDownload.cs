/*
 * Boolean guard rule for the external download choice. The constructor assigns its named logger
 * inside a try that logs any failure through the inherited Log.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules
{
   public class GuardExternalDownload : GuardBooleanRules
   {
      public GuardExternalDownload()
      {
         try
         {
            Log = LogManager.GetLogger("GuardExternalDownload");
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }


   }


}
