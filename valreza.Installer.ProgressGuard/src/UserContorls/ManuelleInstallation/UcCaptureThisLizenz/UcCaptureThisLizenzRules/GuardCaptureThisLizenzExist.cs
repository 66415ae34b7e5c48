/*
 * A GuardBooleanRules subclass that only assigns a named logger; GuardUcCaptureThisLizenz mirrors
 * its RuleIsValid into its progress flag.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisLizenz.UcCaptureThisLizenzRules
{
    public class GuardCaptureThisLizenzExist : GuardBooleanRules
    {
        public GuardCaptureThisLizenzExist()
        {
            Log = LogManager.GetLogger("GuardCaptureThisLizenzExist");
        }
    }
}
