/*
 * Boolean guard rule for the product selection step that only assigns its own named logger.
 */
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcProductSelection.UcProductSelectionRules
{
   public class GuardPartnerDatenbank: GuardRules.GuardBooleanRules
   {
      public GuardPartnerDatenbank()
      {
         Log = LogManager.GetLogger("GuardPartnerDatenbank");
      }


   }
}
