/*
 * Boolean rule guard: while its RuleIsValid is true, GuardUcSql ignores the login name and
 * password rules and checks only the server.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules.GuardSqlLogin;

/// <summary>
/// Check boolean value
/// Boolean is true
/// </summary>
public class GuardSqlAdminSqlAuthMode : GuardBooleanRules
{
    public GuardSqlAdminSqlAuthMode()
    {
        Log = LogManager.GetLogger(nameof(GuardSqlAdminSqlAuthMode));
    }
}
