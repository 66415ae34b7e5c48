/*
 * Adds nothing to GuardBooleanRules except renaming the shared static logger, which affects every
 * boolean rule once this class is constructed.
 */
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisUpdater.UcCaptureThisUpdaterRules
{
  public class GuardCaptureThisUpdaterExist:GuardBooleanRules
  {
    public GuardCaptureThisUpdaterExist()
    {
      GuardBooleanRules.Log = LogManager.GetLogger(nameof(GuardCaptureThisUpdaterExist));
    }
  }
}
