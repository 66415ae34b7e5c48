/*
 * Boolean rule with no logic of its own; its constructor only points the shared static
 * GuardBooleanRules logger at this class's name.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisDienste.UcCaptureThisDiensteRules
{
  public class GuardCaptuerThisDiensteRun:GuardBooleanRules
  {
    public GuardCaptuerThisDiensteRun()
    {
      GuardBooleanRules.Log = LogManager.GetLogger(nameof(GuardCaptuerThisDiensteRun));
    }
  }
}
