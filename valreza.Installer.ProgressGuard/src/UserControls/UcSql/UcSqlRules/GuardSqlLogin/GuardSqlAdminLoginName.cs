/*
 * String rule guard for the SQL admin login name, needed only when auth mode is off; it just
 * assigns its logger, logging any failure there.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules.GuardSqlLogin;

public class GuardSqlAdminLoginName : GuardStringRules
{
    public GuardSqlAdminLoginName()
    {
        try
        {
            Log = LogManager.GetLogger(nameof(GuardSqlAdminLoginName));
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }
}
