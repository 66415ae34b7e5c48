/*
 * A GuardBooleanRules subclass that only sets its own named logger; GuardUcNuance reads its
 * RuleIsValid.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcNuance.UcNuanceRules
{
    public class GuardNuanceExist : GuardBooleanRules
    {
        public GuardNuanceExist()
        {
            Log = LogManager.GetLogger("GuardNuanceExist");
        }
    }
}
