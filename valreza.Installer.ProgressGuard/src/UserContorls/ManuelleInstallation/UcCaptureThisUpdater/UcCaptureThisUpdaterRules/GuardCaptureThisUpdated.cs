/*
 * A GuardBooleanRules subclass that adds nothing but its own named logger; the guard for this step
 * pairs it with GuardCaptureThisUpdaterExist.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisUpdater.UcCaptureThisUpdaterRules
{
    public class GuardCaptureThisUpdated : GuardBooleanRules
    {
        public GuardCaptureThisUpdated()
        {
            Log = LogManager.GetLogger("GuardCaptureThisUpdated");
        }
    }
}
