using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisUpdater.UcCaptureThisUpdaterRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisUpdater
{
  public class GuardUcCaptureThisUpdater:Interfaces.Guard.IGuardUc
  {
    /// <summary>
    /// Shared by both handlers below, so errors from either rule end up under this class's logger.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcCaptureThisUpdater)) ;
    /// <summary>
    /// Validation Test auf "Updated"
    /// </summary>
    public GuardCaptureThisUpdated ValidationCaptureThisUpdated;

    /// <summary>
    /// Validation Test auf die "UpdaterExe"
    /// </summary>
    public GuardCaptureThisUpdaterExist ValidationCaptureThisUpdaterExist;

    public event EventHandler<EventArgs> OnProgressAllowed;

    public bool UcProgressAllowed { get; set; }

    /// <summary>
    /// Starts with progress blocked. Both rules report to the same handler, so any rule event
    /// re-evaluates the step.
    /// </summary>
    public GuardUcCaptureThisUpdater()
    {
      try
      {
        UcProgressAllowed = false;

        //Validator for Flag "Updated"
        ValidationCaptureThisUpdated = new GuardCaptureThisUpdated();
        // Subscribe before anything calls CheckValidation, or the first result never reaches the
        // wizard.
        ValidationCaptureThisUpdated.OnCheckValidation += SwitchProgressAllowed;

        //Validator for Flag "UpdaterExe"
        ValidationCaptureThisUpdaterExist = new GuardCaptureThisUpdaterExist();
        ValidationCaptureThisUpdaterExist.OnCheckValidation += SwitchProgressAllowed;

      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }

    /// <summary>
    /// Runs whenever either rule reports. The "Updated" and the "UpdaterExe" rule must both be
    /// valid.
    /// </summary>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
      try
      {
        // Exact type match, so a subclass of GuardValidationEvent is ignored as well.
        if (e.GetType() != typeof(GuardValidationEvent)) return;
        var ev = (GuardValidationEvent)e;
        UcProgressAllowed = ValidationCaptureThisUpdated.RuleIsValid && ValidationCaptureThisUpdaterExist.RuleIsValid;

        // Listeners get the rule's InfoText with the combined validity.
        OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = ev.InfoText });
      }
      catch (Exception ex)
      {
        ex.LogError( Log);
      }
    }
  }
}
