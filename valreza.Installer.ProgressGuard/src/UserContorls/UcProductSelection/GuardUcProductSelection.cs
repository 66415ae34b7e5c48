/*
 * Combines the product-selection rules into one progress flag. The constructor creates three
 * boolean rules and subscribes SwitchProgressAllowed to each, so any rule check recomputes the
 * flag and raises OnProgressAllowed again. Only the version and partner database rules decide the
 * flag. The Nuance rule's events trigger a recomputation, but its value is not part of the result.
 */
using valreza.Installer.Interfaces.Guard;
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcProductSelection.UcProductSelectionRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcProductSelection
{
    public class GuardUcProductSelection : IGuardUc
    {
        public GuardVersion ValidationVersion;
        public GuardPartnerDatenbank ValidationPartnerDatenbank;
        public GuardNuance ValidationNuance;

        private static readonly ILog Log = LogManager.GetLogger("GuardUcProductSelection");


        public event EventHandler<EventArgs> OnProgressAllowed;
        public bool UcProgressAllowed { get; set; }


        public GuardUcProductSelection()
        {
            try
            {
                ValidationVersion = new GuardVersion();
                ValidationVersion.OnCheckValidation += SwitchProgressAllowed;
                ValidationPartnerDatenbank = new GuardPartnerDatenbank();
                ValidationPartnerDatenbank.OnCheckValidation += SwitchProgressAllowed;
                ValidationNuance = new GuardNuance();
                ValidationNuance.OnCheckValidation += SwitchProgressAllowed;
                // Progress stays blocked until the first validation event is handled.
                UcProgressAllowed = false;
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
                // Anything other than exactly GuardValidationEvent is ignored, which also makes
                // the cast below hold.
                if (e.GetType() != typeof(GuardValidationEvent)) return;
                // The view receives UcProgressAllowed with the sender rule's info text.
                var args = (GuardValidationEvent)e;

                UcProgressAllowed = ValidationVersion.RuleIsValid
                                    && ValidationPartnerDatenbank.RuleIsValid;

                // Example: a valid version with an invalid partner database gives IsValid false,
                // whatever the Nuance rule reports.
                OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = args.InfoText });
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
