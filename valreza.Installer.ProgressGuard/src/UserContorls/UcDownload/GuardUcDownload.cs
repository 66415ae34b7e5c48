/*
 * Gates a step on a GuardDownloadFinshed rule, which derives from GuardStringLongRules. The
 * constructor starts UcProgressAllowed at false and subscribes SwitchProgressAllowed to that
 * rule's OnCheckValidation. Each GuardValidationEvent then sets the flag to RuleIsValid and
 * forwards the same args to OnProgressAllowed, with this guard as sender.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcDownload.UcDownloadRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcDownload
{
    public class GuardUcDownload : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcDownload");

        public GuardUcDownload()
        {
            try
            {
                UcProgressAllowed = false;
                ValidationDownloadFinished = new GuardDownloadFinshed();
                ValidationDownloadFinished.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public GuardDownloadFinshed ValidationDownloadFinished;
        public event EventHandler<EventArgs> OnProgressAllowed;

        public bool UcProgressAllowed { get; set; }

        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(GuardValidationEvent)) return;

                UcProgressAllowed = ValidationDownloadFinished.RuleIsValid;
                OnProgressAllowed?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                // Exceptions from the rule or from OnProgressAllowed listeners are logged and
                // swallowed, so the flag may already hold its new value when this runs.
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
