/*
 * Boolean guard rule whose constructor only gives the inherited Log its own named logger; checking
 * comes from GuardBooleanRules.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcNuance.UcNuanceRules
{
   public class GuardNuanceExist : GuardBooleanRules
   {
      public GuardNuanceExist()
      {
         Log = LogManager.GetLogger("GuardNuanceExist");
      }


   }


}
