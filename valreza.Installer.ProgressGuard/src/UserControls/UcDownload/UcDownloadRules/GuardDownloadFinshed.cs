/*
 * String-based guard rule for the download step that inherits all checking from
 * GuardStringLongRules and only assigns its own logger.
 */
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserControls.UcDownload.UcDownloadRules
{
   public class GuardDownloadFinshed : GuardStringLongRules
   {
      public GuardDownloadFinshed()
      {
         Log = LogManager.GetLogger("GuardDownloadFinshed");
      }

   
   }


}
