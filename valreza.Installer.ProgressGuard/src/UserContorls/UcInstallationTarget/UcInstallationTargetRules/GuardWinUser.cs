/*
 * Validates a Windows account entered as domain\name, together with its password, first by format
 * and then against the account store. CheckUserExistsAndPassword is the entry point. It runs the
 * name and password format checks on the caller's thread, and only if both pass does it run the
 * account lookup and the credential check inside a thread-pool task. Each check stores its outcome
 * in a read-only property and then raises the matching Send event with that value. StatusAccount
 * and StatusPassword hold the German text for the last failure. Because the lookups run inside
 * Task.Run, their events are raised on a thread-pool thread.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules
{
    public class GuardWinUser
    {
        /// <summary>
        /// Each flag starts false and is written by the check of the same name before its event
        /// fires; the account step and the entry point also clear IsPasswordCorrect.
        /// </summary>
        public bool IsNameFormatValid { get; private set; }
        public bool IsPasswordFormatValid { get; private set; }
        public bool IsAccountExist { get; private set; }
        public bool IsPasswordCorrect { get; private set; }
        public bool IsServiceDomainUser { get; private set; }
        /// <summary>
        /// Cleared by a successful name or account check and set by most failures; an empty name
        /// leaves it unchanged.
        /// </summary>
        public string StatusAccount{ get; private set; }
        public string StatusPassword { get; private set; }

        private static readonly ILog Log = LogManager.GetLogger("GuardWinUser");
        
        /// <summary>
        /// Each Send event carries the flag value just stored, so handlers can use the argument
        /// without reading the property.
        /// </summary>
        public event EventHandler<bool> SendNameFormatValid;
        public event EventHandler<bool> SendPasswordFormatValid;
        public event EventHandler<bool> SendIsServiceDomainUser;
        public event EventHandler<bool> SendAccountExist;
        public event EventHandler<bool> SendPasswordCorrect;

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
            catch (Exception e)
            {
                LoggingInstaller.LogError(e,Log);
            }
        }


        /// <summary>
        /// Only stores the flag and raises SendIsServiceDomainUser; no other check in this class
        /// reads it.
        /// </summary>
        public void SetServiceDomainUser(bool isServiceDomainUser)
        {
            try
            {
                IsServiceDomainUser = isServiceDomainUser;
                SendIsServiceDomainUser?.Invoke(this, IsServiceDomainUser);
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }


        /// <summary>
        /// Returns true only for "domain\name" of at most 31 characters, where both parts use
        /// letters, digits, dot or hyphen and a word character sits on each side of the backslash.
        /// Every exit stores the result in IsNameFormatValid and raises SendNameFormatValid.
        /// </summary>
        public bool CheckNameFormatValid(string input)
        {
            try
            {
                // Null or empty input fails without a status text, so StatusAccount keeps whatever
                // an earlier check left there.
                if (string.IsNullOrEmpty(input))
                {
                    IsNameFormatValid = false;
                    SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                    return false;
                }

                // The limit covers the whole string, including domain and backslash: a
                // 20-character domain with an 11-character name makes 32 characters and fails.
                if (input.Length > 31)
                {
                    StatusAccount = "Kombination aus Domäne und Username zu lang";
                    LoggingInstaller.LogDebug(StatusAccount, Log);
                    IsNameFormatValid = false;
                    SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                    return false;
                }

                //Aufspalten in Domäne und Benutzer bei login Format
                string[] splitName = input.Split('\\');

                //Format ist nicht Domäne\Computer
                if (splitName.Length != 2)
                {
                    // Splitting on the backslash gives two parts only when there is exactly one
                    // backslash; "user" gives one part and "a\b\c" gives three, and both are
                    // rejected here.
                    StatusAccount = "Das Format stimmt nicht mit domäne\\computer überein";
                    LoggingInstaller.LogDebug(StatusAccount, Log);
                    IsNameFormatValid = false;
                    SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                    return false;
                }

                //Format darf nur erlaubte zeichen beinhalten
                foreach (string te in splitName)
                {
                    // The pattern also matches an empty part, so "DOM\" passes this loop and is
                    // rejected by the next test instead.
                    var regex = new Regex(@"^[0-9A-Za-z.\-]*$", RegexOptions.IgnoreCase);
                    if (regex.IsMatch(te)) continue;
                   
                    StatusAccount = "Nicht erlaubtes Zeichen gefunden";
                    LoggingInstaller.LogDebug(StatusAccount, Log);
                    IsNameFormatValid = false;
                    SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                    return false;
                }


                // Requires at least one word character directly on each side of the backslash:
                // "DOM\" fails because nothing follows it, and "a.\b" fails because a dot precedes
                // it.
                var regexNt = new Regex(@"\w+\\\w+", RegexOptions.IgnoreCase);

                if (!regexNt.IsMatch(input))
                {
                    StatusAccount = "Das Format stimmt nicht mit domäne\\computer überein";
                    LoggingInstaller.LogDebug(StatusAccount, Log);
                    IsNameFormatValid = false;
                    SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception counts as an invalid name, with the flag and event set as on the
                // other failure paths.
                LoggingInstaller.LogDebug("Fehler beim überprüfen des Windows Konto Namen", Log);
                LoggingInstaller.LogError(e,Log);
                IsNameFormatValid = false;
                SendNameFormatValid?.Invoke(this, IsNameFormatValid);
                return false;
            }

            // Reached only when every test passed; the old failure text is cleared before success
            // is reported.
            StatusAccount = "";
            IsNameFormatValid = true;
            SendNameFormatValid?.Invoke(this, IsNameFormatValid);
            return true;
        }

        /// <summary>
        /// Accepts any non-null, non-empty password; every path stores the result in
        /// IsPasswordFormatValid and raises SendPasswordFormatValid.
        /// </summary>
        public bool CheckPasswordFormatValid(string input)
        {
            try
            {
                // Ohne Prüfung der Länge. Diese soll die Policy der Windowsumgebung überprüfen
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
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
                IsPasswordFormatValid = false;
                SendPasswordFormatValid?.Invoke(this, IsPasswordFormatValid);
                return false;
            }
        }


        /// <summary>
        /// Checks if a windows account exist on the current computer or in its domain
        /// </summary>
        private bool CheckAccountExist(string input)
        {
            // String endet nicht auf \
            if ('\\' == input[input.Length - 1])
            {
                // The index on the last character needs a non-empty string, which the only caller
                // guarantees by running CheckNameFormatValid first. A trailing backslash clears
                // both account flags but raises only SendAccountExist.
                IsAccountExist = false;
                IsPasswordCorrect = false;
                SendAccountExist?.Invoke(this, IsAccountExist);
                return false;
            }

            // This lookup and the credential check each pause one second, so a full check of an
            // existing account takes at least two seconds.
            try
            {
                // Anzahl der Aufrufe auf Windows Account Service reduzieren falls nichts im Textfeld steht
                Thread.Sleep(1000);
                // A local account is looked up on this computer, a domain account in its domain.
                using (var context = WindowsUser.WindowsUserRules.GuardWindowsUserCheckExistsAktiv.AccountContext(input))
                // https://docs.microsoft.com/en-us/windows/desktop/adschema/a-samaccountname
                using (UserPrincipal user = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, input))
                {
                    // The whole input, domain part included, is searched as a SAM account name. A
                    // found principal means the account exists, and a null result falls through to
                    // the not-found path below.
                    if (user != null)
                    {
                        StatusAccount = "";
                        IsAccountExist = true;
                        SendAccountExist?.Invoke(this, IsAccountExist);
                        LoggingInstaller.LogDebug("Windows Konto existiert", Log);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // A lookup failure is handled like a missing account: both flags are cleared and
                // both events are raised.
                StatusAccount = "Fehler beim Überprüfen, ob der Windows Account exisitiert";
                LoggingInstaller.LogDebug(StatusAccount, Log);
                LoggingInstaller.LogError(e, Log);
                IsAccountExist = false;
                IsPasswordCorrect = false;
                SendAccountExist?.Invoke(this, IsAccountExist);
                SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
                return false;
            }

            // The account was not found, so the password is marked wrong as well and its old
            // status text is cleared before both events fire.
            StatusAccount = "Windows Konto existiert nicht";
            StatusPassword = "";
            IsAccountExist = false;
            IsPasswordCorrect = false;
            SendAccountExist?.Invoke(this, IsAccountExist);
            SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
            return false;
        }

        /// <summary>
        /// Checks if a password matches the user on the current computer or in its domain
        /// </summary>
        private bool CheckPasswordCorrect(string name, string password)
        {
            // There are three outcomes, each with its own StatusPassword text: credentials
            // accepted, credentials rejected by the context, or an exception during the check.
            // Every path sets IsPasswordCorrect and raises SendPasswordCorrect.
            try
            {
                // Anzahl der Aufrufe auf Windows Account Service reduzieren falls nichts im Textfeld steht
                Thread.Sleep(1000);
                // Credentials are validated with the full domain\name string against the store
                // that holds the account.
                using (var context = WindowsUser.WindowsUserRules.GuardWindowsUserCheckExistsAktiv.AccountContext(name))
                {
                    if (context.ValidateCredentials(name, password))
                    {
                        StatusPassword = "";
                        IsPasswordCorrect = true;
                        SendPasswordCorrect?.Invoke(this, IsPasswordCorrect);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                StatusPassword = "Kennwort konnte nicht überprüft werden";
                LoggingInstaller.LogError(e, Log);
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




        /// <param name="name">Name Computer oder Dom-Pc</param>
        public async Task<bool> CheckUserExistsAndPassword(string name, string password)
        {
            // Returns whether the account exists and the password matches. The blocking directory
            // calls run inside Task.Run, so the awaiting caller is not blocked. The lambda's own
            // return value is not used; the result is read from IsPasswordCorrect after the await.
            try
            {
                // The short-circuit means a bad name skips the password format check, so
                // SendPasswordFormatValid is not raised then; either failure skips the account
                // lookup.
                if (!CheckNameFormatValid(name) || !CheckPasswordFormatValid(password))
                {
                    LoggingInstaller.LogDebug("Konto wird nicht überprüft, weil falsches Format bei Name und/oder Passwort festgestellt wurde", Log);
                    IsPasswordCorrect = false;
                    return IsPasswordCorrect;
                }

                await Task.Run(() =>
                {
                    if (!CheckAccountExist(name)) return false;

                    if (CheckPasswordCorrect(name, password))
                    {
                        IsPasswordCorrect = true;
                        return IsPasswordCorrect;
                    }

                    // The account exists but the password was rejected, so the account status
                    // switches to the existing-account text while StatusPassword explains the
                    // failure.
                    StatusAccount = "Konto existiert";
                    IsPasswordCorrect = false;
                    return IsPasswordCorrect;
                });
            }
            catch (Exception e)
            {
                // On an exception the method returns whatever IsPasswordCorrect held at that
                // moment.
                LoggingInstaller.LogError(e, Log);
            }
            return IsPasswordCorrect;
        }
    }
}
