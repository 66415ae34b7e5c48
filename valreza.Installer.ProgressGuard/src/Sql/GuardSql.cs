/*
 * Guard for the SQL checks that creates the service rule and the connection-and-admin rule.
 * SwitchProgressAllowed reacts only to a GuardValidationSqlServiceEvent. It copies the service
 * rule's RuleIsValid into UcProgressAllowed and forwards the same event, so the connection rule's
 * result never enters UcProgressAllowed. The constructor attaches no handler, so
 * SwitchProgressAllowed runs only where other code subscribes it.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.Sql.SqlRules;
using log4net;

namespace valreza.Installer.ProgressGuard.Sql
{
  public class GuardSql:Interfaces.Guard.IGuard
  {
    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardSql));

    public event EventHandler<EventArgs> OnProgressAllowed;

    public bool UcProgressAllowed { get; set; }

    /// <summary>
    /// Validation Test ob Dienst "SqlServer" exisitrt und läuft
    /// </summary>
    public GuardSqlCheckSqlService GuardSqlCheckSqlService;

    /// <summary>
    /// Prüft Admin-Login auf Verbindung und Admin-Rechte (Sysadmin)
    /// </summary>
    public GuardCheckSqlConnectionAndAdminLogin GuardCheckSqlConnectionAndAdminLogin;

    public GuardSql()
    {
      try
      {
        GuardSqlCheckSqlService = new GuardSqlCheckSqlService();
        GuardCheckSqlConnectionAndAdminLogin = new GuardCheckSqlConnectionAndAdminLogin();

      }
      catch (Exception e)
      {
        e.LogError( Log);
      }
    }

    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
      try
      {
        // The type check is exact, so events from the connection rule (GuardValidationSqlEvent)
        // are ignored here.
        if (e.GetType() != typeof(GuardValidationSqlServiceEvent)) return;
        UcProgressAllowed = GuardSqlCheckSqlService.RuleIsValid ;
        OnProgressAllowed?.Invoke(this, e);
      }
      catch (Exception ex)
      {
        ex.LogError( Log);
      }
    }
  }
}
