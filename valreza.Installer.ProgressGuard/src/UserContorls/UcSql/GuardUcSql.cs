/*
 * Decides whether the SQL step may proceed, based on four rules: server, admin login name, admin
 * password and authentication mode. The constructor creates each rule and subscribes
 * SwitchProgressAllowed to its validation event, so any check recomputes the flag and raises
 * OnProgressAllowed with it. The authentication-mode rule decides whether the login name and
 * password rules count.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules;
using valreza.Installer.ProgressGuard.UserContorls.UcSql.UcSqlRules.GuardSqlLogin;
using log4net;


namespace valreza.Installer.ProgressGuard.UserContorls.UcSql
{
    public class GuardUcSql : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcSql");

        public event EventHandler<EventArgs> OnProgressAllowed;
        /// <summary>
        /// Has the bool default false until the first validation event is handled.
        /// </summary>
        public bool UcProgressAllowed { get; set; }

        public GuardSqlServer GuardSqlServer;
        public GuardSqlAdminLoginName GuardSqlAdminLoginName;
        public GuardSqlAdminLoginPassword GuardSqlAdminLoginPassword;
        public GuardSqlAdminSqlAuthMode GuardSqlAdminSqlAuthMode;

        public GuardUcSql()
        {
            try
            {
                GuardSqlServer = new GuardSqlServer();
                GuardSqlServer.OnCheckValidation += SwitchProgressAllowed;
                GuardSqlAdminLoginName = new GuardSqlAdminLoginName();
                GuardSqlAdminLoginName.OnCheckValidation += SwitchProgressAllowed;
                GuardSqlAdminLoginPassword = new GuardSqlAdminLoginPassword();
                GuardSqlAdminLoginPassword.OnCheckValidation += SwitchProgressAllowed;
                GuardSqlAdminSqlAuthMode = new GuardSqlAdminSqlAuthMode();
                GuardSqlAdminSqlAuthMode.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Is Raised when an checkvalidation occurs. Checks all validations
        /// </summary>
        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(GuardValidationEvent)) return;

                // Example: with the authentication-mode rule valid, a valid server alone allows
                // progress, whatever the name and password rules report. With it invalid, the
                // server, login name and password rules must all be valid.
                if (GuardSqlAdminSqlAuthMode.RuleIsValid)
                {
                    UcProgressAllowed =GuardSqlServer.RuleIsValid;
                }
                else
                {
                    UcProgressAllowed = GuardSqlServer.RuleIsValid &&
                                        GuardSqlAdminLoginName.RuleIsValid &&
                                        GuardSqlAdminLoginPassword.RuleIsValid ;
                }
                // No InfoText is assigned, so listeners receive only the flag.
                var guardValidationEvent = new GuardValidationEvent()
                {
                    IsValid = UcProgressAllowed
                };
                OnProgressAllowed?.Invoke(this, guardValidationEvent);

            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
