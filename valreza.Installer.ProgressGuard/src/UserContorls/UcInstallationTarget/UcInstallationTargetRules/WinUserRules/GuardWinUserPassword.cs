/*
 * A GuardStringRules subclass with no override: its constructor only sets a named logger and logs
 * any exception, and all checking comes from the inherited base class.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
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
