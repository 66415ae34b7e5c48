/*
 * Ties a step's UcProgressAllowed flag to one GuardNuanceExist rule. The constructor sets the flag
 * to false, then subscribes SwitchProgressAllowed to the rule's OnCheckValidation. On each
 * GuardValidationEvent the handler reads RuleIsValid from the rule field itself rather than from
 * the args, then forwards the unchanged args to OnProgressAllowed.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcNuance.UcNuanceRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.ManuelleInstallation.UcNuance
{
    public class GuardUcNuance : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcNuance");

        public GuardUcNuance()
        {
            try
            {
                UcProgressAllowed = false;
                ValidationNuanceExist = new GuardNuanceExist();
                ValidationNuanceExist.OnCheckValidation += SwitchProgressAllowed;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        public GuardNuanceExist ValidationNuanceExist;
        public event EventHandler<EventArgs> OnProgressAllowed;

        public bool UcProgressAllowed { get; set; }

        public void SwitchProgressAllowed(object sender, EventArgs e)
        {
            try
            {
                if (e.GetType() != typeof(GuardValidationEvent)) return;

                UcProgressAllowed = ValidationNuanceExist.RuleIsValid;
                // Listeners are raised only after the flag is updated, so reading
                // UcProgressAllowed inside a handler gives the new value.
                OnProgressAllowed?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }
    }
}
