/*
 * A GuardBooleanRules subclass whose constructor only assigns a named logger; the step's guard
 * ANDs its RuleIsValid with that of GuardCaptureThisUpdated.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisUpdater.UcCaptureThisUpdaterRules
{
    public class GuardCaptureThisUpdaterExist : GuardBooleanRules
    {
        public GuardCaptureThisUpdaterExist()
        {
            Log = LogManager.GetLogger("GuardCaptureThisUpdaterExist");
        }
    }
}
