/*
 * String rule for the SQL admin login name; the constructor only sets its logger, and a failure
 * there is logged rather than thrown.
 */
using System;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules.GuardSqlLogin
{
    public class GuardSqlAdminLoginName : GuardStringRules
    {
        public GuardSqlAdminLoginName()
        {
            try
            {
                Log = LogManager.GetLogger("GuardSqlAdminLoginName");
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }
    }
}
