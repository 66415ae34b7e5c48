/*
 * Boolean rule whose validity lets the SQL step skip the login name and password rules.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules.GuardSqlLogin
{
    public class GuardSqlAdminSqlAuthMode : GuardBooleanRules
    {
        public GuardSqlAdminSqlAuthMode()
        {
            Log = LogManager.GetLogger("GuardSqlAdminSqlAuthMode");
        }
    }
}
