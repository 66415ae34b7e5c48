/*
 * String rule for the SQL admin password; the constructor only sets the logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules.GuardSqlLogin
{
    public class GuardSqlAdminLoginPassword : GuardStringRules
    {
        public GuardSqlAdminLoginPassword()
        {
            Log = LogManager.GetLogger("GuardSqlAdminLoginPassword");
        }
    }
}
