/*
 * Wraps the single windows-task rule: each rule event copies the rule's RuleIsValid into
 * UcProgressAllowed and passes it up in a fresh GuardValidationEvent via OnProgressAllowed.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcWindowsTask.UcWindowsTaskRules;
using valreza.Installer.Interfaces.Guard;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcWindowsTask;

/// <summary>
/// Overall Guard Instance for UcWindowsTask
/// </summary>
public class GuardUcWindowsTask : IGuardUc
{
    public event EventHandler<EventArgs> OnProgressAllowed;
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcWindowsTask));

    public bool UcProgressAllowed { get; set; }

    public GuardWindowsTaskCreated ValidationWindowsTaskCreated;

    public GuardUcWindowsTask()
    {
        try
        {
            // Explicitly false, so progress stays blocked until the rule reports.
            UcProgressAllowed = false;

            ValidationWindowsTaskCreated = new GuardWindowsTaskCreated();
            ValidationWindowsTaskCreated.OnCheckValidation += SwitchProgressAllowed;
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    /// <summary>
    /// Switch WindowsTaskCreated
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            // Other event types, including subclasses, are ignored; a null argument throws and is
            // logged by the catch.
            if (e.GetType() != typeof(GuardValidationEvent)) return;

            UcProgressAllowed = ValidationWindowsTaskCreated.RuleIsValid;

            /// Send Message to uppder GuardCore
            var guardValidationEvent = new GuardValidationEvent() { IsValid = UcProgressAllowed };
            // Only the flag goes up; no InfoText is forwarded to GuardCore.
            OnProgressAllowed?.Invoke(this, guardValidationEvent);
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }
}
