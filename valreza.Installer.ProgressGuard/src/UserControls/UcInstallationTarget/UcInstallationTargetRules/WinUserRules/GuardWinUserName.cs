/*
 * Applies the same length, single-backslash, allowed-character and word-pattern tests as
 * GuardWinUser.CheckNameFormatValid. It reports through the inherited RuleIsValid, StatusText and
 * RaiseEvent instead of separate events.
 */
using System;
using System.Text.RegularExpressions;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
{
   public class GuardWinUserName : GuardStringRules
   {
      public GuardWinUserName()
      {
         try
         {
            Log = LogManager.GetLogger("GuardWinUserName");
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      public override void CheckValidation<T>(T input)
      {
         Regex allowedChars = new Regex("^[0-9A-Za-z.-]*$", RegexOptions.IgnoreCase);
         Regex regexNameFormatValid = new Regex(@"\w+\\\w+", RegexOptions.IgnoreCase);
         // Cleared first so every early return and any exception leave the rule invalid.
         RuleIsValid = false;
         try
         {
            // Non-string input returns invalid without changing the status text; the finally block
            // still raises the event.
            if (!(typeof(T) == typeof(string))) return;
            string inputName = (string) (object) input;
            if (string.IsNullOrEmpty(inputName))
            {
               RuleIsValid = false;
               StatusText = "User Name ist leer";
               return;
            }

            // check max length
            if (inputName.Length > 31)
            {
               StatusText = "Kombination aus Domäne und Username zu lang";
               RuleIsValid = false;
               return;
            }

            //check if one \ is contained
            string[] split = inputName.Split('\\');
            // For example "CORP\svc.install" (16 characters) splits into two parts, each made of
            // allowed characters, and then matches the word pattern. "CORP\svc_install" fails on
            // the underscore.
            if (split.Length != 2)
            {
               StatusText = "Das Format stimmt nicht mit domäne\\computer überein";
               RuleIsValid = false;
               return;
            }

            // check that no special character is contained

            // foreach part, check if forbidden (not (A-z))character are included
            foreach (string oneInput in split)
            {
               
               if (allowedChars.IsMatch(oneInput))
               {
                  continue;
               }

               StatusText = "Nicht erlaubtes Zeichen gefunden";
               RuleIsValid = false;
               return;
            }

            if (!regexNameFormatValid.IsMatch((inputName)))
            {
               StatusText = "Das Format stimmt nicht mit domäne\\computer überein";
               RuleIsValid = false;
               return;
            }

            RuleIsValid = true;
         }
         catch (Exception ex)
         {
            // Exceptions are logged and the rule stays invalid.
            LoggingInstaller.LogDebug("Fehler beim überprüfen des Windows Konto Namen", Log);
            LoggingInstaller.LogError(ex, Log);
         }
         finally
         {
            // Raised in finally, so the rule reports on every path, including exceptions and
            // non-string input.
            RaiseEvent();
         }

      }
   }
}
