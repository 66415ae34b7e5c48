/*
 * Holds the progress flag for a step gated by one GuardExtractFinished rule. Construction sets
 * UcProgressAllowed to false and hooks SwitchProgressAllowed onto the rule's OnCheckValidation
 * event. Every GuardValidationEvent the rule raises copies RuleIsValid into the flag before
 * OnProgressAllowed receives the same args.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcExtract.UcExtractRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcExtract
{
    public class GuardUcExtract : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcExtract");

        public GuardUcExtract()
        {
            try
            {
                UcProgressAllowed = false;
                ValidationExtractFinished = new GuardExtractFinished();
                ValidationExtractFinished.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }


        public GuardExtractFinished ValidationExtractFinished;
        public event EventHandler<EventArgs> OnProgressAllowed;

        public bool UcProgressAllowed { get; set; }

        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                // Only exact GuardValidationEvent args count; anything else returns early, without
                // updating the flag or notifying OnProgressAllowed listeners.
                if (e.GetType() != typeof(GuardValidationEvent)) return;

                UcProgressAllowed = ValidationExtractFinished.RuleIsValid;
                OnProgressAllowed?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
