/*
 * Grants the given account the right to log on as a service by passing the SeServiceLogonRight
 * privilege name to GroupPolicyObjectController.SetRight. Any failure, such as an account name
 * that cannot be resolved, is logged and not thrown, so callers get no signal of failure.
 */
using valreza.Installer.Logging;
using log4net;
using System;

namespace valreza.Installer.Services.GroupPolicyObjectController
{
    public static class GrantUserLogOnAsAService
    {
        private static readonly ILog Log = LogManager.GetLogger("GrantUserLogOnAsAService");

        public static void Run(string userName)
        {
            try
            {
                GroupPolicyObjectController.SetRight(userName, "SeServiceLogonRight");
                LoggingInstaller.LogInfo("Logon as a Service right is granted successfully to " + userName, Log); 
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogDebug($"{userName} konnte keine Rechte für Dienstanmeldung bekommen", Log);
                LoggingInstaller.LogError(exception, Log);
            }
        }
    }
}
