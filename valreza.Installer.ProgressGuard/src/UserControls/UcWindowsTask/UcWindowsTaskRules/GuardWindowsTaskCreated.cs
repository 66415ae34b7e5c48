using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcWindowsTask.UcWindowsTaskRules;

/// <summary>
/// Check if windows task is created
/// </summary>
public class GuardWindowsTaskCreated : GuardBooleanRules
{

    /// <summary>
    /// Result comes from the inherited boolean rule; only the logger is specific to this rule.
    /// </summary>
    public GuardWindowsTaskCreated()
    {
        Log = LogManager.GetLogger(nameof(GuardWindowsTaskCreated));
    }
}
