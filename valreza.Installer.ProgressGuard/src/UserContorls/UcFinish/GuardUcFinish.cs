/*
 * Tracks whether a step may go on, based on a single GuardInstallComplete rule. The constructor
 * sets UcProgressAllowed to false, creates the rule and subscribes SwitchProgressAllowed to
 * OnCheckValidation. The handler mirrors RuleIsValid into the flag and relays the incoming args
 * unchanged to OnProgressAllowed.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcFinish.UcFinishRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcFinish
{
    public class GuardUcFinish : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcFinish");

        public GuardUcFinish()
        {
            try
            {
                // Set before the rule is hooked up, so the flag reads false even if creating the
                // rule throws.
                UcProgressAllowed = false;
                ValidationInstallComplete = new GuardInstallComplete();
                ValidationInstallComplete.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public GuardInstallComplete ValidationInstallComplete;
        public event EventHandler<EventArgs> OnProgressAllowed;

        public bool UcProgressAllowed { get; set; }

        /// <summary>
        /// Public, so it can also be called directly; a call without a GuardValidationEvent does
        /// nothing.
        /// </summary>
        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(GuardValidationEvent)) return;

                UcProgressAllowed = ValidationInstallComplete.RuleIsValid;
                OnProgressAllowed?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
