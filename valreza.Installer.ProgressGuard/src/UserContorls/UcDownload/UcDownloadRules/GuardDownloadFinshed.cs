/*
 * A GuardStringLongRules subclass that only assigns its named logger; GuardUcDownload mirrors its
 * RuleIsValid.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcDownload.UcDownloadRules
{
    public class GuardDownloadFinshed : GuardStringLongRules
    {
        public GuardDownloadFinshed()
        {
            Log = LogManager.GetLogger("GuardDownloadFinshed");
        }
    }
}
