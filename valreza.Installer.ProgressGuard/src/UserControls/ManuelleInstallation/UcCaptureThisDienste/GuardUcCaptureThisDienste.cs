/*
 * Guard built on the single GuardCaptuerThisDiensteRun rule. The constructor subscribes
 * SwitchProgressAllowed to that rule, so each CheckValidation call on it updates UcProgressAllowed
 * from the rule's RuleIsValid. The rule's event is then forwarded unchanged through
 * OnProgressAllowed. UcProgressAllowed stays false until the rule first reports.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisDienste.UcCaptureThisDiensteRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisDienste
{
  public class GuardUcCaptureThisDienste:Interfaces.Guard.IGuardUc
  {
    /// <summary>
    /// Validation Test ob "CaptuerThisDienste" Läuft
    /// </summary>
    public GuardCaptuerThisDiensteRun ValidationCaptureThisDiensteRun;
    
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcCaptureThisDienste));

    public event EventHandler<EventArgs> OnProgressAllowed;

    public bool UcProgressAllowed { get; set; }

    public GuardUcCaptureThisDienste()
    {
      try
      {
        UcProgressAllowed = false;

        //Validator for service "CaptureThisDienste"
        ValidationCaptureThisDiensteRun = new GuardCaptuerThisDiensteRun();
        ValidationCaptureThisDiensteRun.OnCheckValidation += SwitchProgressAllowed;

      }
      catch (Exception e)
      {
        e.LogError( Log);
      }
    }

    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
      try
      {
        // Only exact GuardValidationEvent instances pass. The validity is read from the rule
        // itself, not from the event.
        if (e.GetType() != typeof(GuardValidationEvent)) return;
        UcProgressAllowed = ValidationCaptureThisDiensteRun.RuleIsValid ;
        OnProgressAllowed?.Invoke(this, e);
      }
      catch (Exception ex)
      {
        ex.LogError( Log);
      }
    }
  }
}
