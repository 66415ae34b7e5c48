/*
 * Boolean guard rule for the extraction step; beyond assigning its own named logger, all behavior
 * is inherited from GuardBooleanRules.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcExtract.UcExtractRules
{
   public class GuardExtractFinished : GuardBooleanRules
   {
      public GuardExtractFinished()
      {
         Log = LogManager.GetLogger("GuardExtractFinished");
      }

   
   }


}
