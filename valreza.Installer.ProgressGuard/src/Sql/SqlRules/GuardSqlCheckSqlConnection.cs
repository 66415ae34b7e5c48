/*
 * Connection-only rule that takes a SqlCore, runs its TestConnection on a thread-pool task and
 * reports through the inherited RaiseEvent as a plain GuardValidationEvent. RuleIsValid is reset
 * first, so a wrong type or a thrown test reports invalid.
 */
using System;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.SqlCore;
using log4net;

namespace valreza.Installer.ProgressGuard.Sql.SqlRules
{
  public class GuardSqlCheckSqlConnection: GuardStringRules
  {
    public GuardSqlCheckSqlConnection()
    {
      Log = LogManager.GetLogger(nameof(GuardSqlCheckSqlConnection));
    }
    public override async void CheckValidation<T>(T inputSqlCore)
    {
      RuleIsValid = false;
      try
      {
        if (typeof(T) != typeof(SqlCore.SqlCore)) return;
        var currentSqlCore = (SqlCore.SqlCore)(object) inputSqlCore;
        try
        {
          await Task.Run(() =>
          {
            RuleIsValid = TestConnection(currentSqlCore);
          });
        }
        catch (Exception e)
        {
          LoggingInstaller.LogDebug("SQL-Server konnte nicht geprüft werden",Log);
          e.LogError(Log);
        }
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
      finally
      {
        RaiseEvent();
      }
    }

    private bool TestConnection(SqlCore.SqlCore currentSqlCore)
    {
      // On failure StatusText keeps whatever the caller set, so the failure message has to come
      // from outside; success clears it.
      if (!currentSqlCore.TestConnection()) return false;
      StatusText = "";
      return true;
    }
  }
}
