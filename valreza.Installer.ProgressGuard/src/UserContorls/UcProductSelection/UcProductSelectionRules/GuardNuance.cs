/*
 * Boolean product-selection rule whose only own code sets its logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcProductSelection.UcProductSelectionRules
{
    public class GuardNuance : GuardBooleanRules
    {
        public GuardNuance()
        {
            Log = LogManager.GetLogger("GuardNuance");
        }
    }
}
