/*
 * Boolean rule whose event also carries the SQL service status and description. RuleIsValid comes
 * only from the bool given to CheckValidation. CheckSqlServiceRunning queries SqlServiceChecker,
 * keeps the returned status for the event and sets the existence and running flags, but it does
 * not touch RuleIsValid. GetEvent reads the status stored by the last CheckSqlServiceRunning call.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.SqlCore.SqlService;
using log4net;
using System.Threading.Tasks;

namespace valreza.Installer.ProgressGuard.Sql.SqlRules
{
  ///<inheritdoc cref="Interfaces.Guard.IGuardRules"/>
  public class GuardSqlCheckSqlService : GuardBooleanRules
  {
    private SqlServiceStatus _sqlServiceStatus;
    
    /// <summary>
    /// True wenn SqlServer vorhanden 
    /// </summary>
    public bool IsSqlServerExisting { get; private set; }
    /// <summary>
    /// True wenn SqlServer läuft
    /// </summary>
    public  bool IsSqlServiceRunning { get; private set; }
    public GuardSqlCheckSqlService()
    {
      Log = LogManager.GetLogger(nameof(GuardSqlCheckSqlService));
    }

    public override event EventHandler OnCheckValidation;
    
    public override void CheckValidation<T>(T input)
    {
      try
      {
        // A wrong type returns without resetting RuleIsValid, yet the finally block still raises
        // the event.
        if (typeof(T) != typeof(Boolean)) return;
        RuleIsValid = (bool)(object)input;
      }
      catch (Exception e)
      {
        e.LogError(Log );
      }
      finally
      {
        RaiseEvent();
      }
    }
    
    public override void RaiseEvent()
    {
      try
      {
        var ev = GetEvent();
        OnCheckValidation?.Invoke(this, ev);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }

    public GuardValidationSqlServiceEvent GetEvent()
    {
      return new GuardValidationSqlServiceEvent(){
        IsValid = RuleIsValid,
        SqlStatus = _sqlServiceStatus.Status,
        InfoText = _sqlServiceStatus.Description
        };
    }
    public async Task<bool> CheckSqlServiceRunning()
    {

      try
      {
        var sqlServiceChecker = new SqlServiceChecker();
        _sqlServiceStatus = await sqlServiceChecker.CheckSqlServiceExists();
        // Running counts as installed and running. Stopped and StopPending count as installed but
        // not running, and UnInstalled counts as neither. Any status not listed is treated as
        // installed but not running.
        switch (_sqlServiceStatus.Status)
        {
          case ValrezaServiceControllerStatus.Running:
            IsSqlServiceRunning = true;
            IsSqlServerExisting = true;
            break;
          case ValrezaServiceControllerStatus.Stopped:
          case ValrezaServiceControllerStatus.StopPending:
            IsSqlServiceRunning = false;
            IsSqlServerExisting = true;
            break;
          case ValrezaServiceControllerStatus.UnInstalled:
            IsSqlServiceRunning = false;
            IsSqlServerExisting = false;
            break;
          default:
            IsSqlServiceRunning = false;
            IsSqlServerExisting = true;
            break;
        }
      }
      catch (Exception e)
      {
        // On an exception the flags and the stored status keep their previous values, and the
        // return value reflects them.
        e.LogError(Log);
      }
      // After a successful query this is true only for Running.
      return (IsSqlServiceRunning && IsSqlServerExisting);
    }
    
    
    public void CheckSqlDataSourceExists()
    {
    }
  }
}
