/*
 * String rule that passes only when the root of the given path is an existing directory, such as
 * "C:\" for "C:\Programs\App", and raises its validation event after every check.
 */
using System;
using System.IO;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.Logging;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules
{
    public class GuardDriveExists : GuardStringRules
    {
        public override void CheckValidation<T>(T inputInstallPath)
        {
            // Cleared first so a wrong type or an exception leaves the rule invalid; a relative
            // path has no root and also fails.
            RuleIsValid = false;
            try
            {
                if (typeof(T) != typeof(string))
                {
                    LoggingInstaller.LogInfo($@"Input hat das Falsche Format (bool) Typ: {inputInstallPath.GetType()}", Log);
                    return;
                }
                string input = (string)(object)inputInstallPath;
                string pathRoot = Path.GetPathRoot(input);
                RuleIsValid = Directory.Exists(pathRoot);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            finally
            {
                // Runs in finally, so listeners hear the result on every path, including a type
                // mismatch or an exception.
                RaiseEvent();
            }
        }
    }
}
