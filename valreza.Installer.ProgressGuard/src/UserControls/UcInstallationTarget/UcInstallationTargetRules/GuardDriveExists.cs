/*
 * Overrides string validation to accept a path only when the root of that path exists as a
 * directory. The rule's event is always raised afterwards, because RaiseEvent sits in a finally
 * block.
 */
using System;
using System.IO;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules
{
   public class GuardDriveExists : GuardStringRules
   {
      public override void CheckValidation<T>(T inputInstallPath)
      {
         RuleIsValid = false;
         try
         {
            if (typeof(T) != typeof(string))
            {
               LoggingInstaller.LogInfo($"Input hat das Falsche Format (bool) Typ: {inputInstallPath.GetType()}", Log);
               return;
            }

            string stringInstallPath = (string)(object) inputInstallPath;
            // For "D:\Apps\Tool" the root is "D:\", so validity depends on drive D alone. A
            // relative path yields an empty root, which Directory.Exists rejects.
            string drivePath = Path.GetPathRoot(stringInstallPath);

            RuleIsValid = Directory.Exists(drivePath);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
         finally
         {
            RaiseEvent();
         }
         
      }

   }
}
