/*
 * Boolean guard rule for the product selection step; the constructor only sets a named logger.
 */
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcProductSelection.UcProductSelectionRules
{
   public class GuardVersion : GuardRules.GuardBooleanRules
   {
      public GuardVersion()
      {
         Log = LogManager.GetLogger("GuardVersion");
      }



   }
}
