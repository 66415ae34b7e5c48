using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcRestoreDatabase.UcRestoreDatabaseRules;
using valreza.Installer.Interfaces.Guard;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcRestoreDatabase;

/// <summary>
/// Overall Guard Instance for UcRestoreDatabase
/// </summary>
public class GuardUcRestoreDatabase : IGuardUc
{
    public event EventHandler<EventArgs> OnProgressAllowed;
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcRestoreDatabase));

    public bool UcProgressAllowed { get; set; }

    /// <summary>
    /// Restore and SQL user creation must both succeed before the page allows Next.
    /// </summary>
    public GuardRestoreDatabase ValidationRestoreDatabase;
    public GuardCreateSqlUser ValidationCreateSqlUser;

    public GuardUcRestoreDatabase()
    {
        try
        {
            UcProgressAllowed = false;

            ValidationRestoreDatabase = new GuardRestoreDatabase();
            ValidationRestoreDatabase.OnCheckValidation += SwitchProgressAllowed;

            ValidationCreateSqlUser = new GuardCreateSqlUser();
            ValidationCreateSqlUser.OnCheckValidation += SwitchProgressAllowed;
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    /// <summary>
    /// Switch UcRestoreDatabase Status
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            if (e.GetType() != typeof(GuardValidationEvent)) return;
            var guardValidationEvent = (GuardValidationEvent)e;

            // Both flags are read fresh on each event, so the order in which the two rules fire
            // does not matter.
            UcProgressAllowed = ValidationRestoreDatabase.RuleIsValid && ValidationCreateSqlUser.RuleIsValid;
            
            // The combined UcProgressAllowed is passed on with the rule's info text, so GuardCore
            // takes it and not the IsValid of the rule that fired.
            OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = guardValidationEvent.InfoText });


        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }
}
