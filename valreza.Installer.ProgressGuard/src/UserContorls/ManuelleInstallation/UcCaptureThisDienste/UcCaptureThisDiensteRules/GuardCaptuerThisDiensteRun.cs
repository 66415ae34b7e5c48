/*
 * A GuardBooleanRules subclass that only assigns its own named logger; GuardUcCaptureThisDienste
 * subscribes to it and copies its RuleIsValid.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisDienste.UcCaptureThisDiensteRules
{
    public class GuardCaptuerThisDiensteRun : GuardBooleanRules
    {
        public GuardCaptuerThisDiensteRun()
        {
            Log = LogManager.GetLogger("GuardCaptuerThisDiensteRun");
        }
    }
}
