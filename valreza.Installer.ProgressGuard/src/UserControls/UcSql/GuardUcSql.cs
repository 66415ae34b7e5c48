/*
 * Combines four SQL rule guards into one UcProgressAllowed flag and reports it upward through
 * OnProgressAllowed. Each rule's OnCheckValidation triggers SwitchProgressAllowed, which re-reads
 * every rule's stored state, so the result does not depend on which rule fired.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules;
using valreza.Installer.ProgressGuard.UserControls.UcSql.UcSqlRules.GuardSqlLogin;
using valreza.Installer.Interfaces.Guard;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcSql;

/// <summary>
/// Overall Guard Instance for UcSql
/// </summary>
public class GuardUcSql : IGuardUc
{
    public event EventHandler<EventArgs> OnProgressAllowed;
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcSql));

    /// <summary>
    /// Not set in the constructor, so it is false until the first rule event.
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
    /// Switch actual UcStatus
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            // Exact type check: only GuardValidationEvent itself triggers a recount, and a null
            // argument throws and is logged.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            /// If authmode enabled, then we dont need a login and password
            /// So we only interessting in Sql Instance
            if (GuardSqlAdminSqlAuthMode.RuleIsValid)
            {
                // Example: auth mode valid, server valid, login name empty gives true, because
                // name and password are not consulted.
                UcProgressAllowed = GuardSqlServer.RuleIsValid;
            }
            else
            {
                // Example: auth mode not valid, server and name valid, password invalid gives
                // false.
                UcProgressAllowed = GuardSqlServer.RuleIsValid && GuardSqlAdminLoginName.RuleIsValid &&
                                    GuardSqlAdminLoginPassword.RuleIsValid;
            }

            /// Send Message to uppder GuardCore
            var guardValidationEvent = new GuardValidationEvent() { IsValid = UcProgressAllowed };
            // The new event carries only IsValid; the triggering rule's InfoText is not passed on.
            OnProgressAllowed?.Invoke(this, guardValidationEvent);
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }
}
