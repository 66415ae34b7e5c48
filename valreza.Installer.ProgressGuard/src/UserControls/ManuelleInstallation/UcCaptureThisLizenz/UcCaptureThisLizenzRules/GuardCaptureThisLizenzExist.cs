/*
 * Boolean rule with no logic of its own; its constructor only redirects the shared static
 * GuardBooleanRules logger to this class's name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz.UcCaptureThisLizenzRules
{
  public class GuardCaptureThisLizenzExist:GuardBooleanRules
  {
    public GuardCaptureThisLizenzExist()
    {
      GuardBooleanRules.Log = LogManager.GetLogger(nameof(GuardCaptureThisLizenzExist));
    }
  }
}
