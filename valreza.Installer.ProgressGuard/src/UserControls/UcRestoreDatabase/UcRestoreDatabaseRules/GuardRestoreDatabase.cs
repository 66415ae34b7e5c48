/*
 * Boolean rule guard that GuardUcRestoreDatabase combines with GuardCreateSqlUser; both must be
 * valid, and this class only assigns its logger.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcRestoreDatabase.UcRestoreDatabaseRules;

/// <summary>
/// Check if database restored
/// </summary>
public class GuardRestoreDatabase : GuardBooleanRules
{
    public GuardRestoreDatabase()
    {
        Log = LogManager.GetLogger(nameof(GuardRestoreDatabase));
    }
}
