/*
 * String rule for the install path, adding nothing but its own logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules
{
    public class GuardInstallPath : GuardStringRules
    {
        public GuardInstallPath()
        {
            Log = LogManager.GetLogger("GuardInstallPath");
        }
    }
}
