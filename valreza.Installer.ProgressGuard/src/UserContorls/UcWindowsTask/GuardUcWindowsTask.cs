/*
 * Gates the Windows task step on a single boolean rule for the created task. The constructor
 * subscribes SwitchProgressAllowed to that rule's validation event. Each event copies the rule's
 * RuleIsValid into UcProgressAllowed and raises OnProgressAllowed with it, without any info text.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcWindowsTask.UcWindowsTaskRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcWindowsTask
{
    public class GuardUcWindowsTask : IGuardUc
    {
        public event EventHandler<EventArgs> OnProgressAllowed;
        public bool UcProgressAllowed { get; set; }
        private static readonly ILog Log = LogManager.GetLogger("GuardUcWindowsTask");
        public GuardWindowsTaskCreated ValidationWindowsTaskCreated;

        public GuardUcWindowsTask()
        {
            try
            {
                // Progress is blocked until the rule first reports.
                UcProgressAllowed = false;
                ValidationWindowsTaskCreated = new GuardWindowsTaskCreated();
                ValidationWindowsTaskCreated.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Is Raised when an checkvalidation occurs. Checks all validations
        /// </summary>
        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                // Events whose runtime type is not exactly GuardValidationEvent are ignored and
                // leave the flag unchanged.
                if (e.GetType()!= typeof(GuardValidationEvent)) return;
                UcProgressAllowed = ValidationWindowsTaskCreated.RuleIsValid;
                var guardValidationEvent = new GuardValidationEvent()
                {
                    IsValid = UcProgressAllowed
                };
                OnProgressAllowed?.Invoke(this, guardValidationEvent);

            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
