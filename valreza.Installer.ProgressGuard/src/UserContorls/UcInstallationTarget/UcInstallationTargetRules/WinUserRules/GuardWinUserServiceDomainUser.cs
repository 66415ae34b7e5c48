/*
 * A GuardBooleanRules subclass that adds no logic of its own; the constructor only assigns a named
 * logger and logs any exception raised while doing so.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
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
