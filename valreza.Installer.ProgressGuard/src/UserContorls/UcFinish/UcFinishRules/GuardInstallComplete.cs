/*
 * A GuardBooleanRules subclass that only assigns its named logger; GuardUcFinish mirrors its
 * RuleIsValid.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcFinish.UcFinishRules
{
    public class GuardInstallComplete : GuardBooleanRules
    {
        public GuardInstallComplete()
        {
            Log = LogManager.GetLogger("GuardInstallComplete");
        }
    }
}
