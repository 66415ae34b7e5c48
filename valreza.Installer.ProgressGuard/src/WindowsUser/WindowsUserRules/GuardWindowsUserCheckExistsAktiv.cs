using System;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.WindowsUser.WindowsUserRules;

/// <summary>
/// Check if Windows user exists and password is valid
/// </summary>
// ReSharper disable once InconsistentNaming
public class GuardWindowsUserCheckExistsAktiv : GuardStringRules
{
    /// <summary>
    /// Empty when the account was found; otherwise holds the reason shown in StatusText.
    /// </summary>
    public string? StatusAccount { get; set; }
    public  string? StatusPassword { get; set; }

    public bool IsPasswordCorrect { get; set; }

    public bool IsAccountExist { get; set; }
    
    /// <summary>
    ///     Konstruktor for object GuardWindowsUserCheckExistsAktiv
    ///     sets some prop values
    /// </summary>
    public GuardWindowsUserCheckExistsAktiv()
    {
        try
        {
            // Log is inherited from GuardStringRules; each rule assigns its own logger here.
            Log = LogManager.GetLogger(nameof(GuardWindowsUserCheckExistsAktiv));

            StatusAccount = "";
            StatusPassword = "";
            IsAccountExist = false;
            IsPasswordCorrect = false;
            RuleIsValid = false;
            StatusText = "";
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    /// <summary>
    /// method gets a windows user and checks if the account exists and the password is valid
    /// 
    /// </summary>
    /// <param name="input">windows user</param>
    /// <typeparam name="T">Input type, must be WindowsUser</typeparam>
    public override async void CheckValidation<T>(T input)
    {
        // Reset before any await, so a listener reading RuleIsValid while the check runs sees
        // false.
        RuleIsValid = false;
        try
        {
            // Requires T to be exactly WindowsUser; any other type returns false and still raises
            // the event from finally.
            if (typeof(T) != typeof(WindowsUser))
                return;

            var winUser = (WindowsUser)(object)input;
            
            /// produces problems
            /// must stay in task
            try
            {
                // Name and password are copied before the task starts, so later edits to winUser
                // do not change the values being checked.
                var name = winUser.Name;
                var password = winUser.Password;
                // The lookups sleep and query the machine account store, so they run off the
                // calling thread; async void means callers cannot await the result and get it only
                // through the event.
                await Task.Run(() =>
                {
                    RuleIsValid = CheckUserExistsAndPassword(name,password);
                });
                
            }
            catch (Exception e)
            {
                LoggingInstaller.LogDebug("Winddows User konnte nicht geprüft werden",Log);
                LoggingInstaller.LogError(e, Log);
            }
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
        finally
        {
            // Always runs, also on early return or failure, so every call raises exactly one
            // event.
            StatusText = "StatusAccount: " + StatusAccount + " StatusPassword: " + StatusPassword;
            RaiseEvent();
        }
        
    }

    /// <summary>
    /// Check if windows Account exists 
    /// </summary>
    /// <param name="input">input string</param>
    /// <returns>true -> exists, false -> not exists</returns>
    private bool CheckAccountExist(string input)
    {
        // An empty name or one ending in a backslash fails at once without querying the machine;
        // for example "PC\" is rejected.
        if (string.IsNullOrEmpty(input) || '\\' == input[input.Length - 1])
        {
            StatusAccount = "Windows Konto existiert nicht";
            StatusPassword = "";
            IsAccountExist = false;
            IsPasswordCorrect = false;
            return false;
        }
        
        try
        {
            Thread.Sleep(1000);
            // A local account is searched on this computer, a domain account in its domain.
            using var pc = AccountContext(input);
            using var up = UserPrincipal.FindByIdentity(pc, IdentityType.SamAccountName, input);
            if (up != null)
            {
                StatusAccount = "";
                IsAccountExist = true;
                LoggingInstaller.LogDebug("Windows Konto existiert", Log);
                return true;
            }
        }
        catch (Exception e)
        {
            StatusAccount = "Fehler beim Überprüfen, ob der Windows Account exisitiert";    
            LoggingInstaller.LogDebug(StatusAccount,Log);
            LoggingInstaller.LogError(e, Log);
            IsAccountExist = false;
            IsPasswordCorrect = false;
            return false;
        }

        // Reached when FindByIdentity returns null, meaning no account has that SAM name.
        StatusAccount = "Windows Konto existiert nicht";
        IsAccountExist = false;
        IsPasswordCorrect = false;
        return false;
    }

    /// <summary>
    /// Check if windows password is valid
    /// </summary>
    /// <param name="name">Windows account</param>
    /// <param name="password">Windows password</param>
    /// <returns>true -> valid, false -> not valid</returns>
    private bool CheckPasswordCorrect(string name, string password)
    {
        try
        {
            Thread.Sleep(1000);
            using var ctx = AccountContext(name);
            // ValidateCredentials returns false for a wrong password; exceptions are logged and
            // also count as not correct.
            if (ctx.ValidateCredentials(name, password))
            {
                StatusPassword = "";
                IsPasswordCorrect = true;
                return true;
            }
        }
        catch (Exception e)
        {
            StatusPassword = "Kennwort konnte nicht überprüft werden";
            LoggingInstaller.LogError(e, Log);
            IsPasswordCorrect = false;
            return false;
        }


        StatusPassword = "Kennwort ist nicht korrekt";
        LoggingInstaller.LogDebug(StatusPassword, Log);
        IsPasswordCorrect = false;
        return false;
    }
    /// <summary>
    /// The account store for "computer\name": this computer's accounts when the part before the
    /// backslash is this computer (or missing), otherwise the accounts of that domain.
    /// </summary>
    internal static PrincipalContext AccountContext(string name)
    {
        var separator = name.IndexOf('\\');
        var domain = separator < 0 ? Environment.MachineName : name.Substring(0, separator);
        return domain.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
            ? new PrincipalContext(ContextType.Machine)
            : new PrincipalContext(ContextType.Domain, domain);
    }

    /// <summary>
    /// First check if account exists
    /// Second check if password is valid
    /// </summary>
    /// <param name="name">Account name</param>
    /// <param name="password">Password from user</param>
    /// <returns>true -> account and password valid, false</returns>
    private bool CheckUserExistsAndPassword(string name, string password)
    {
        try
        {
            // Password is checked only after the account is found, so a missing account never
            // reaches ValidateCredentials.
            if (!CheckAccountExist(name)) return false;
            if (CheckPasswordCorrect(name,password))
            {
                IsPasswordCorrect = true;
                return IsPasswordCorrect;
            }
            // With a wrong password the account status still reads as existing, so StatusText
            // names the password as the cause.
            StatusAccount = "Konto existiert";

            IsPasswordCorrect = false;
            return IsPasswordCorrect;
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }

        return IsPasswordCorrect;
    }
}
