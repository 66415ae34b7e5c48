/*
 * Boolean rule for the partner database choice; its constructor only sets the logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcProductSelection.UcProductSelectionRules
{
    public class GuardPartnerDatenbank : GuardBooleanRules
    {
        public GuardPartnerDatenbank()
        {
            Log = LogManager.GetLogger("GuardPartnerDatenbank");
        }
    }
}
