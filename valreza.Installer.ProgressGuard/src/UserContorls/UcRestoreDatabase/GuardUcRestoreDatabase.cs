/*
 * Gates the restore-database step on two boolean rules: restoring the database and creating the
 * SQL user. The constructor subscribes SwitchProgressAllowed to both rules' validation events.
 * Each event recomputes the flag as the AND of their RuleIsValid values, then forwards it through
 * OnProgressAllowed along with the sending rule's info text.
 */
using valreza.Installer.Interfaces.Guard;
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserContorls.UcRestoreDatabase.UcRestoreDatabaseRules;
using log4net;

namespace valreza.Installer.ProgressGuard.UserContorls.UcRestoreDatabase
{

    public class GuardUcRestoreDatabase : IGuardUc
    {
        private static readonly ILog Log = LogManager.GetLogger("GuardUcRestoreDatabase");


        public event EventHandler<EventArgs> OnProgressAllowed;
        public bool UcProgressAllowed { get; set; }


        public GuardRestoreDatabase ValidationRestoreDatabase;
        public GuardCreateSqlUser ValidationCreateSqlUser;


        public GuardUcRestoreDatabase()
        {
            try
            {
                // Starts false, so progress is blocked until a recomputation finds both rules
                // valid.
                UcProgressAllowed = false;
                ValidationRestoreDatabase = new GuardRestoreDatabase();
                ValidationRestoreDatabase.OnCheckValidation += SwitchProgressAllowed;
                ValidationCreateSqlUser = new GuardCreateSqlUser();
                ValidationCreateSqlUser.OnCheckValidation += SwitchProgressAllowed;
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
                // Only an event of exactly GuardValidationEvent is handled; this check makes the
                // cast on the next line hold.
                if (e.GetType() != typeof(GuardValidationEvent)) return;
                var args = (GuardValidationEvent)e;

                // Example: a valid restore with the SQL user not yet created gives false, and the
                // info text still comes from whichever rule sent the event.
                UcProgressAllowed = ValidationRestoreDatabase.RuleIsValid &&
                                    ValidationCreateSqlUser.RuleIsValid;


                // Sendet das Event zu der View
                OnProgressAllowed?.Invoke(this, new GuardValidationEvent { IsValid = UcProgressAllowed, InfoText = args.InfoText });
            }

            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

    }
}
