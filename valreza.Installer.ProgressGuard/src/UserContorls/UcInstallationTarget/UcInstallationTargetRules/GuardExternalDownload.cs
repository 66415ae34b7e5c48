/*
 * Boolean rule for external download whose constructor only sets its logger; a failure there is
 * logged, and construction still completes.
 */
using System;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules
{
    public class GuardExternalDownload : GuardBooleanRules
    {
        public GuardExternalDownload()
        {
            try
            {
            Log = LogManager.GetLogger("GuardExternalDownload");
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }
    }
}
