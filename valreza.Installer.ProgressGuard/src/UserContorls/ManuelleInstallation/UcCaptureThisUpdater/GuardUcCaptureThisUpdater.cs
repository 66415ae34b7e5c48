/*
 * Combines two boolean rules into one progress flag. The constructor starts UcProgressAllowed at
 * false and subscribes SwitchProgressAllowed to the OnCheckValidation events of both
 * GuardCaptureThisUpdated and GuardCaptureThisUpdaterExist. Whichever rule raises a
 * GuardValidationEvent, the handler recomputes the flag from both rules and sends
 * OnProgressAllowed listeners a fresh event carrying the combined result.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisUpdater.UcCaptureThisUpdaterRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcCaptureThisUpdater
{
    public class GuardUcCaptureThisUpdater : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcCaptureThisUpdater");

        public GuardUcCaptureThisUpdater()
        {
            try
            {
                UcProgressAllowed = false;
                ValidationCaptureThisUpdated = new GuardCaptureThisUpdated();
                ValidationCaptureThisUpdated.OnCheckValidation += SwitchProgressAllowed;
                // Both rules feed the same handler, so the order of subscription does not change
                // the outcome.
                ValidationCaptureThisUpdaterExist = new GuardCaptureThisUpdaterExist();
                ValidationCaptureThisUpdaterExist.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public GuardCaptureThisUpdated ValidationCaptureThisUpdated;
        public GuardCaptureThisUpdaterExist ValidationCaptureThisUpdaterExist;
        public event EventHandler<EventArgs> OnProgressAllowed;

        public bool UcProgressAllowed { get; set; }

        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(GuardValidationEvent)) return;
                var evnt = (GuardValidationEvent)e;

                // Both rules decide the state, whichever of the two raised the event.
                UcProgressAllowed = ValidationCaptureThisUpdated.RuleIsValid && ValidationCaptureThisUpdaterExist.RuleIsValid;
                // The rebuilt event carries the combined result but the raising rule's InfoText;
                // for example, if the updated rule reports valid while the other is still invalid,
                // listeners get IsValid false, whatever the incoming args said.
                OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = evnt.InfoText });
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
