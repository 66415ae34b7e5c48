/*
 * Validates a Windows account in stages, keeping each stage's result in a property, a German
 * status text and a bool event. CheckUserExistsAndPassword is the entry point. It runs the name
 * and password format checks on the calling thread and, only if both pass, runs the account lookup
 * and then the credential check inside a thread-pool task. Each stage runs only when the one
 * before it succeeded. The lookup and the credential check each build a PrincipalContext through
 * the same AccountContext call for the name. The public format checks can also be called on their
 * own.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget.UcInstallationTargetRules
{
   /// <summary>
   /// Checks a Windows account in the form domain\name: format, non-empty password, existence on
   /// this machine or in its domain and a correct password, reporting each result through its own
   /// event.
   /// </summary>
   public class GuardWinUser
   {
      /// <summary>
      /// Starts every result false and both status texts empty, matching the state before any check
      /// has run.
      /// </summary>
      public GuardWinUser()
      {
         try
         {
            IsNameFormatValid = false;
            IsPasswordFormatValid = false;
            IsServiceDomainUser = false;
            IsAccountExist = false;
            IsPasswordCorrect = false;
            StatusAccount = "";
            StatusPassword = "";
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }

      #region Properties
      public bool IsNameFormatValid { get; private set; }
      public bool IsPasswordFormatValid { get; private set; }
      public bool IsAccountExist { get; private set; }
      public bool IsPasswordCorrect { get; private set; }
      public bool IsServiceDomainUser { get; private set; }
      public string StatusAccount { get; private set; }
      public string StatusPassword { get; private set; }
      private static readonly ILog Log = LogManager.GetLogger("GuardWinUser");
      #endregion

      #region Events
      /// <summary>
      /// Each event carries the new value of its property and is raised after that property is set,
      /// on failure paths too.
      /// </summary>
      public event EventHandler<bool> SendNameFormatValid;
      public event EventHandler<bool> SendPasswordFormatValid;
      public event EventHandler<bool> SendIsServiceDomainUser;

      public event EventHandler<bool> SendAccountExist;


      public event EventHandler<bool> SendPasswordCorrect;

      #endregion

      #region Methods

      /// <summary>
      /// Stores the flag and broadcasts it unchanged; no validation is done.
      /// </summary>
      public void SetServiceDomainUser(bool isServiceDomainUser)
      {
         try
         {
            IsServiceDomainUser = isServiceDomainUser;
            SendIsServiceDomainUser?.Invoke(this, IsServiceDomainUser);
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
         }
      }


      // Bool if name format valid = "domänenname\benutzername"
      public bool CheckNameFormatValid(string input)
      {
         try
         {
            // Null or empty fails without setting StatusAccount, so the previous account message
            // remains.
            if (string.IsNullOrEmpty(input))
            {
               IsNameFormatValid = false;
               SendNameFormatValid?.Invoke(this, IsNameFormatValid);
               return false;
            }
            // check max length
            if (input.Length > 31)
            {
               // Names longer than 31 characters, counting domain and backslash, are rejected; 32
               // characters already fail.
               StatusAccount = "Kombination aus Domäne und Username zu lang";
               LoggingInstaller.LogDebug(StatusAccount, Log);
               IsNameFormatValid = false;
               SendNameFormatValid?.Invoke(this, IsNameFormatValid);
               return false;
            }

            //check if one \ is contained
            string[] split = input.Split('\\');
            // Exactly one backslash is required: "CORP" gives one part and "A\B\C" three, and both
            // are rejected.
            if (split.Length != 2)
            {
               StatusAccount = "Das Format stimmt nicht mit domäne\\computer überein";
               LoggingInstaller.LogDebug(StatusAccount, Log);
               IsNameFormatValid = false;
               SendNameFormatValid?.Invoke(this, IsNameFormatValid);
               return false;
            }

            // check that no special character is contained
            // foreach part, check if forbidden (not (A-z))character are included
            foreach (string oneInput in split)
            {
               // Each part may hold only digits, ASCII letters, dots and hyphens, and may be empty
               // because of the * quantifier. An underscore fails here even though the later \w
               // pattern would match it.
               Regex allowedChars = new Regex("^[0-9A-Za-z.-]*$", RegexOptions.IgnoreCase);
               if (allowedChars.IsMatch(oneInput))
               {
                  continue;
               }

               StatusAccount = "Nicht erlaubtes Zeichen gefunden";
               LoggingInstaller.LogDebug(StatusAccount, Log);
               IsNameFormatValid = false;
               SendNameFormatValid?.Invoke(this, IsNameFormatValid);
               return false;
            }

            // This unanchored pattern needs a word character directly on both sides of the
            // backslash. Empty parts, a domain ending in a dot or hyphen, and a name starting with
            // one therefore fail: "CORP.\svc" is rejected, while "CORP\svc" passes.
            Regex regexNameFormatValid = new Regex(@"\w+\\\w+", RegexOptions.IgnoreCase);
            if (!regexNameFormatValid.IsMatch((input)))
            {
               StatusAccount = "Das Format stimmt nicht mit domäne\\computer überein";
               LoggingInstaller.LogDebug(StatusAccount, Log);
               IsNameFormatValid = false;
               SendNameFormatValid?.Invoke(this, IsNameFormatValid);
               return false;

            }
         }
         catch (Exception ex)
         {
            // Any exception during the checks counts as an invalid name and is still reported
            // through SendNameFormatValid.
            LoggingInstaller.LogDebug("Fehler beim überprüfen des Windows Konto Namen", Log);
            LoggingInstaller.LogError(ex, Log);
            IsNameFormatValid = false;
            SendNameFormatValid?.Invoke(this, IsNameFormatValid);
            return false;
         }

         // Success clears StatusAccount so an earlier format message does not remain.
         StatusAccount = "";
         IsNameFormatValid = true;
         // send signal to guardrule class that this validation is done
         SendNameFormatValid?.Invoke(this, IsNameFormatValid);
         return true;
      }

      // Bool if PasswordFormatValid not check if correct!
      public bool CheckPasswordFormatValid(string input)
      {
         // this is only to check if not null or == 0 chars.
         try
         {
            // Only null or empty is rejected, so a password of spaces counts as valid;
            // StatusPassword is never touched here.
            if (string.IsNullOrEmpty(input))
            {
               IsPasswordFormatValid = false;
               SendPasswordFormatValid?.Invoke(this, IsPasswordFormatValid);
               return false;
            }

            IsPasswordFormatValid = true;
            
            SendPasswordFormatValid?.Invoke(this, IsPasswordFormatValid);
            return true;
         }
         catch (Exception ex)
         {
            LoggingInstaller.LogError(ex, Log);
            IsPasswordFormatValid = false;
            SendPasswordFormatValid?.Invoke(this, IsPasswordFormatValid);
            return false;
         }

      }


      // Bool if Account exists
      // if we wan't to check a path we have to add \ at the end. Otherwise we check a account
      private bool CheckAccountExist(string input)
      {
         // The last character is read outside the try, so input must be non-empty. From
         // CheckUserExistsAndPassword the name has already passed the format check and cannot end
         // in a backslash, so this branch is not reached from there.
         if ('\\' == input[input.Length - 1])
         {
            IsAccountExist = false;
            IsPasswordCorrect = false;

            SendAccountExist?.Invoke(this, IsAccountExist);
            return false;
         }

         try
         {
            // Blocks for one second before each lookup; inside CheckUserExistsAndPassword this is
            // a thread-pool thread.
            System.Threading.Thread.Sleep(1000);

            // The full domain\name string both chooses the context and is the SAM account name
            // searched for.
            using (PrincipalContext pc = WindowsUser.WindowsUserRules.GuardWindowsUserCheckExistsAktiv.AccountContext(input))
            using (UserPrincipal up = UserPrincipal.FindByIdentity(pc, IdentityType.SamAccountName, input))
            {
               // A found account sets IsAccountExist but leaves IsPasswordCorrect for
               // CheckPasswordCorrect to decide. A null result falls through to the not-found path
               // below.
               if (up != null)
               {
                  StatusAccount = "";
                  IsAccountExist = true;
                  SendAccountExist?.Invoke(this, IsAccountExist);
                  LoggingInstaller.LogDebug("Windows Konto existiert", Log);
                  return true;
               }
            }
         }
         catch (Exception ex)
         {
            // Lookup failures clear both the existence and the password result and raise both
            // events.
            StatusAccount = "Fehler beim Überprüfen, ob der Windows Account exisitiert";
            LoggingInstaller.LogDebug(StatusAccount, Log);
            LoggingInstaller.LogError(ex, Log);
            IsAccountExist = false;
            IsPasswordCorrect = false;
            SendAccountExist?.Invoke(this, IsAccountExist);
            SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
            return false;
         }

         // Not found: both flags are set false, StatusPassword is cleared and both events are
         // raised, like the failure path but with its own message.
         StatusAccount = "Windows Konto existiert nicht";
         StatusPassword = "";
         IsAccountExist = false;
         IsPasswordCorrect = false;
         SendAccountExist?.Invoke(this, IsAccountExist);
         SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
         return false;
      }


      // Bool if password is correct
      // basically the input contains with validvariablepassword
      private bool CheckPasswordCorrect(string name, string password)
      {
         try
         {
            // Same one-second pause as the lookup, so a full check of an existing account waits at
            // least two seconds.
            System.Threading.Thread.Sleep(1000);

            using (PrincipalContext pc = WindowsUser.WindowsUserRules.GuardWindowsUserCheckExistsAktiv.AccountContext(name))
            {
               // A false result gives the "not correct" message, while an exception gives the
               // separate "could not be checked" one, so the two cases differ in StatusPassword.
               if (pc.ValidateCredentials(name, password))
               {
                  StatusPassword = "";
                  IsPasswordCorrect = true;
                  SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
                  return true;
               }
            }
         }
         catch (Exception ex)
         {
            StatusPassword = "Kennwort konnte nicht überprüft werden";
            LoggingInstaller.LogError(ex, Log);
            IsPasswordCorrect = false;
            SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
            return false;
         }

         StatusPassword = "Kennwort ist nicht korrekt";
         LoggingInstaller.LogDebug(StatusPassword, Log);
         IsPasswordCorrect = false;
         SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
         return false;


      }

      // this is the public window to run the check async.
      public async Task<bool> CheckUserExistsAndPassword(string name, string password)
      {
         try
         {
            // The format checks run synchronously on the caller's thread. Because ||
            // short-circuits, a bad name skips the password format check and its event, and no
            // lookup or SendPasswordCorrect follows.
            if (CheckNameFormatValid(name) == false || CheckPasswordFormatValid(password) == false)
            {
               LoggingInstaller.LogDebug("Konto wird nicht überprüft, weil falsches Format bei Name und/oder Passwort festgestellt wurde", Log);
               IsPasswordCorrect = false;
               return IsPasswordCorrect;
            }



            // The lambda's return value is discarded; the method returns IsPasswordCorrect as the
            // checks left it. Events raised inside the task fire on a thread-pool thread.
            await Task.Run(() =>
            {




               if (CheckAccountExist(name))
               {
                  if (CheckPasswordCorrect(name, password))
                  {
                     IsPasswordCorrect = true;
                     return IsPasswordCorrect;
                  }
                  else
                  {
                     // Replaces the empty account status set by CheckAccountExist with an "account
                     // exists" message, next to the password failure in StatusPassword.
                     StatusAccount = "Konto existiert";
                     IsPasswordCorrect = false;
                     return IsPasswordCorrect;
                  }
               }

               return false;
            });
         }
         catch (Exception ex)
         {
            // An exception from the task is logged, and the current IsPasswordCorrect is still
            // returned.
            LoggingInstaller.LogError(ex, Log);
         }
         return IsPasswordCorrect;

      }


      #endregion


   }
}
