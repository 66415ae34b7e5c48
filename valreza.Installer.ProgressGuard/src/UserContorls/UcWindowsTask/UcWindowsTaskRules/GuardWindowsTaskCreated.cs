/*
 * Boolean rule for the created Windows task; its constructor only sets the logger name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcWindowsTask.UcWindowsTaskRules
{
    public class GuardWindowsTaskCreated : GuardBooleanRules
    {
        public GuardWindowsTaskCreated()
        {
            Log = LogManager.GetLogger("GuardWindowsTaskCreated");
        }
    }
}
