/*
 * String rule for the SQL server entry; its constructor only sets the logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules
{
    public class GuardSqlServer : GuardStringRules
    {
        public GuardSqlServer()
        {
            Log = LogManager.GetLogger("GuardSqlServer");
        }
    }

}
