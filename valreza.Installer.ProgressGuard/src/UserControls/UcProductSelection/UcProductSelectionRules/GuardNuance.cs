/*
 * Boolean rule guard whose only own code names its logger; validation behaviour comes from
 * GuardBooleanRules.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcProductSelection.UcProductSelectionRules;

public class GuardNuance : GuardBooleanRules
{

    public GuardNuance()
    {
        Log = LogManager.GetLogger(nameof(GuardNuance));
    }
}
