/*
 * Declares the two boolean rules of the restore-database step, for creating the SQL user and for
 * restoring the database, each of which only sets its own logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcRestoreDatabase.UcRestoreDatabaseRules
{
    public class GuardCreateSqlUser : GuardBooleanRules
    {
        public GuardCreateSqlUser()
        {
            Log = LogManager.GetLogger("GuardCreateSqlUser");
        }
    }

    public class GuardRestoreDatabase : GuardBooleanRules
    {
        public GuardRestoreDatabase()
        {
            Log = LogManager.GetLogger("GuardRestoreDatabase");
        }
    }
}
