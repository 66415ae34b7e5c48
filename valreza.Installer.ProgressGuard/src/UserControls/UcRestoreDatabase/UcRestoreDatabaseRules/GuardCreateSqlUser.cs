/*
 * Boolean rule guard that GuardUcRestoreDatabase requires valid alongside GuardRestoreDatabase;
 * its own code only assigns the logger.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcRestoreDatabase.UcRestoreDatabaseRules;

/// <summary>
/// Check if sql user created
/// </summary>
public class GuardCreateSqlUser : GuardBooleanRules
{

    public GuardCreateSqlUser()
    {
        Log = LogManager.GetLogger(nameof(GuardCreateSqlUser));
    }
}
