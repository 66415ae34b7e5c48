/*
 * Event arguments that rules hand to their OnCheckValidation listeners; each carries IsValid and
 * InfoText. The SQL variant adds admin and server-running flags plus the SqlExceptionStatus, and
 * the service variant adds the service status. Guards tell them apart by exact runtime type.
 */
using valreza.Installer.SqlCore;
using valreza.Installer.SqlCore.SqlService;

namespace valreza.Installer.ProgressGuard.Events
{
  public class GuardValidationEvent : System.EventArgs, Interfaces.Guard.Events.IGuardValidation
  {
    public bool IsValid { get; set; }
    public string InfoText { get; set; }
  }

  public class GuardValidationSqlEvent : System.EventArgs, Interfaces.Guard.Events.IGuardValidation
  {
    public bool IsValid { get; set; }
    public string InfoText { get; set; }
    public bool IsAdmin { get; set; }
    
    public bool IsServerRunning { get; set; }

    public SqlExceptionStatus SqlExceptionStatus { get; set; }

  }

  public class GuardValidationSqlServiceEvent : System.EventArgs, Interfaces.Guard.Events.IGuardValidation
  {
    public bool IsValid { get; set; }
    public ValrezaServiceControllerStatus SqlStatus { get; set; }
    public string InfoText { get; set; }
  }

}
