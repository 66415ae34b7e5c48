/*
 * Client-name string rule whose only own code sets its logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules
{
    public class GuardClientName : GuardStringRules
    {
        public GuardClientName()
        {
            Log = LogManager.GetLogger("GuardClientName");
        }
    }
}
