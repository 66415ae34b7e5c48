/*
 * A GuardBooleanRules subclass that only assigns its named logger; GuardUcExtract reads its
 * RuleIsValid.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcExtract.UcExtractRules
{
    public class GuardExtractFinished : GuardBooleanRules
    {
        public GuardExtractFinished()
        {
            Log = LogManager.GetLogger("GuardExtractFinished");
        }
    }
}
