using System;
using System.Text.RegularExpressions;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcInstallationTarget.UcInstallationTargetRules.WinUserRules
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
            var regexIsValidUserName = new Regex(@"^[0-9A-Za-z.-]*$", RegexOptions.IgnoreCase);
            var regexIsValidDomainUserName = new Regex(@"\w+\\\w+", RegexOptions.IgnoreCase);
            RuleIsValid = false;
            try
            {
                // A non-string input leaves RuleIsValid false and StatusText unchanged, but the
                // event still fires.
                if (typeof(T) != typeof(string)) return;
                var strInput = (string)(object)input;
                if (string.IsNullOrEmpty(strInput))
                {
                    RuleIsValid = false;
                    StatusText = "User Name ist leer";
                    return;
                }

                // The limit covers the whole string: domain, backslash and name together.
                if (strInput.Length > 31)
                {
                    StatusText = "Kombination aus Domäne und Username zu lang";
                    RuleIsValid = false;
                    return;
                }


                // Exactly one backslash is needed; two backslashes give three parts and fail here.
                var splitInput = strInput.Split('\\');
                if (splitInput.Length != 2)
                {
                    StatusText = "Das Format stimmt nicht mit domäne\\computer überein";
                    RuleIsValid = false;
                    return;
                }

                // Each part may hold only digits, ASCII letters, dots and hyphens, but the
                // pattern's * also accepts an empty part.
                foreach (var split in splitInput)
                {
                    if (!regexIsValidUserName.IsMatch(split))
                    {
                        StatusText = "Nicht erlaubtes Zeichen gefunden";
                        RuleIsValid = false;
                        return;
                    }
                }

                // This catches what the part check lets through. The unanchored pattern needs a
                // word character on each side of the backslash, so dom\ or .\x fail, while a.b\c
                // passes through its b\c.
                if (!regexIsValidDomainUserName.IsMatch(strInput))
                {
                    StatusText = "Das Format stimmt nicht mit domäne\\computer überein";
                    RuleIsValid = false;
                    return;
                }

                RuleIsValid = true;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogDebug("Fehler beim überprüfen des Windows Konto Namen", Log);
                LoggingInstaller.LogError(ex, Log);
            }
            finally
            {
                RaiseEvent();
            }
        }
    }
}
