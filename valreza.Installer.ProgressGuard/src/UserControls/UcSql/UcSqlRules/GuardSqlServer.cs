/*
 * String rule guard that GuardUcSql always requires valid, whichever authentication mode is
 * chosen.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules;

public class GuardSqlServer : GuardStringRules
{

    public GuardSqlServer()
    {
        Log = LogManager.GetLogger(nameof(GuardSqlServer));
    }
}
