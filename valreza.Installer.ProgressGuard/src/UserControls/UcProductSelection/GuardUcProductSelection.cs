using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcProductSelection.UcProductSelectionRules;
using valreza.Installer.Interfaces.Guard;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcProductSelection;

/// <summary>
/// Guard for UcProductSelection
/// </summary>
public class GuardUcProductSelection : IGuardUc
{
    public event EventHandler<EventArgs> OnProgressAllowed;
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcProductSelection));

    public bool UcProgressAllowed { get; set; }

    public GuardVersion ValidationVersion;
    public GuardPartnerDatenbank ValidationPartnerDatenbank;
    /// <summary>
    /// Subscribed like the others, but its value is not part of the result in
    /// SwitchProgressAllowed.
    /// </summary>
    public GuardNuance ValidationNuance;

    /// <summary>
    /// Initializes a new instance of the <see cref="GuardUcProductSelection" /> class.
    /// 
    /// </summary>
    public GuardUcProductSelection()
    {
        try
        {
            ValidationVersion = new GuardVersion();
            ValidationVersion.OnCheckValidation += SwitchProgressAllowed;

            ValidationPartnerDatenbank = new GuardPartnerDatenbank();
            ValidationPartnerDatenbank.OnCheckValidation += SwitchProgressAllowed;

            ValidationNuance = new GuardNuance();
            ValidationNuance.OnCheckValidation += SwitchProgressAllowed;

            // Set after the rules are wired; until a rule fires, Start reports Next disabled.
            UcProgressAllowed = false;
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    /// <summary>
    /// Switch UcProgressAllowed, depends on version and partner database rules
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            if (e.GetType() != typeof(GuardValidationEvent)) return;
            var guardValidationEvent = (GuardValidationEvent)e;

            // Version and partner database must both be valid; the Nuance rule is not included.
            UcProgressAllowed = ValidationVersion.RuleIsValid && ValidationPartnerDatenbank.RuleIsValid;

            // The combined flag is forwarded with the rule's info text, so GuardCore does not see
            // the IsValid of the single rule that fired.
            OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = guardValidationEvent.InfoText });
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }
}
