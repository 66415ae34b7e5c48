/*
 * String rule guard for the admin password; GuardUcSql checks it only while the auth-mode rule is
 * not valid.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules.GuardSqlLogin;

public class GuardSqlAdminLoginPassword : GuardStringRules
{
    public GuardSqlAdminLoginPassword()
    {
        Log = LogManager.GetLogger(nameof(GuardSqlAdminLoginPassword));
    }
}
