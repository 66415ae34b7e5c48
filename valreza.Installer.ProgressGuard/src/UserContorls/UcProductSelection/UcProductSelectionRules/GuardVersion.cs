/*
 * Boolean rule for the version choice; its constructor only sets the logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcProductSelection.UcProductSelectionRules
{
    public class GuardVersion : GuardBooleanRules
    {
        public GuardVersion()
        {
            Log = LogManager.GetLogger("GuardVersion");
        }
    }
}
