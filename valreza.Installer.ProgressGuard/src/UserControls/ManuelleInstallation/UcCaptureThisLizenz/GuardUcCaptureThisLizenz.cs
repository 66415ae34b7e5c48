/*
 * Guard built on the single GuardCaptureThisLizenzExist rule. Each report from that rule sets
 * UcProgressAllowed to the rule's RuleIsValid and is passed on unchanged through
 * OnProgressAllowed. UcProgressAllowed starts false and changes only when the rule reports.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz.UcCaptureThisLizenzRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz
{
  public class GuardUcCaptureThisLizenz:Interfaces.Guard.IGuardUc
  {
    /// <summary>
    /// Validation Test der "Lizenz" Datei
    /// </summary>
    public GuardCaptureThisLizenzExist ValidationCaptureThisLizenzExist;

    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcCaptureThisLizenz));

    public event EventHandler<EventArgs> OnProgressAllowed;

    public bool UcProgressAllowed { get; set; }

    public GuardUcCaptureThisLizenz()
    {
      try
      {
        UcProgressAllowed = false;
        

        //Validator for Flag "LizenzFileExist"
        ValidationCaptureThisLizenzExist = new GuardCaptureThisLizenzExist();
        // Subscribing here means every CheckValidation call on the rule, whether valid or not,
        // reaches SwitchProgressAllowed.
        ValidationCaptureThisLizenzExist.OnCheckValidation += SwitchProgressAllowed;

      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }

    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
      try
      {
        // Events of any other type, including derived types, are ignored and leave
        // UcProgressAllowed unchanged.
        if (e.GetType() != typeof(GuardValidationEvent)) return;
        UcProgressAllowed = ValidationCaptureThisLizenzExist.RuleIsValid ;
        OnProgressAllowed?.Invoke(this, e);
      }
      catch (Exception ex)
      {
        ex.LogError( Log);
      }
    }
  }
}
