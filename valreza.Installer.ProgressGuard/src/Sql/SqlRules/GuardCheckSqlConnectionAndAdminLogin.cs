/*
 * Rule that takes a SqlCore and tests the connection, then, if that works, the sysadmin rights of
 * its admin login. It then reports a GuardValidationSqlEvent with both flags and the SqlCore's
 * exception status. The SQL work runs on a thread-pool task. CheckValidation is async void, so the
 * caller gets control back at the await and learns the result only through OnCheckValidation.
 * StatusText holds the message for the failing step and is cleared on success.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.SqlCore;
using log4net;
using System.Threading.Tasks;

namespace valreza.Installer.ProgressGuard.Sql.SqlRules
{
  public class GuardCheckSqlConnectionAndAdminLogin: GuardStringRules
  {
    private SqlCore.SqlCore _currentSqlCore;

    public GuardCheckSqlConnectionAndAdminLogin()
    {
      Log = LogManager.GetLogger(nameof(GuardCheckSqlConnectionAndAdminLogin));
    }

    /// <summary>
    /// Overrides the base event, so a handler added via GuardStringRules or the interface fires
    /// from the overridden RaiseEvent too.
    /// </summary>
    public override event EventHandler OnCheckValidation;
    
    /// <summary>
    /// IsAdmin and IsServerRunning are set by CheckConnected and CheckSysAdmin and leave the class
    /// only through the event.
    /// </summary>
    private bool IsAdmin { get; set; }

    private bool IsServerRunning { get; set; }

    public override async void CheckValidation<T>(T inputSqlCore)
    {
      RuleIsValid = false;
      try
      {
        // A wrong type leaves RuleIsValid false, but the finally block still runs RaiseEvent,
        // which needs a stored SqlCore to build the event.
        if (typeof(T) != typeof(SqlCore.SqlCore)) return;
        _currentSqlCore = (SqlCore.SqlCore)(object)inputSqlCore;
        try
        {
          await Task.Run(() =>
          {
            // Exceptions thrown inside the task surface at the await and are caught just below,
            // leaving RuleIsValid false.
            RuleIsValid = CheckSql();
          });
        }
        catch (Exception e)
        {
          LoggingInstaller.LogDebug("SQL-Server konnte nicht geprüft werden",Log);
          e.LogError( Log);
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

    public bool CheckSql()
    {
      var isConnected = CheckConnected();
      // isAdmin starts true so that a failed connection is decided by isConnected alone and no
      // admin query is sent. Example: no connection gives false with the connection message, and a
      // connection without sysadmin rights gives false with the login message.
      var isAdmin = true;
      if (isConnected)
      {
        isAdmin = CheckSysAdmin();
      }

      return isConnected && isAdmin;
    }
    
    public override void RaiseEvent()
    {
      try
      {
        if (!RuleIsValid)
          LoggingInstaller.LogDebug("Keine Aktive Regel - StatusText: " + StatusText,Log );
        // If no SqlCore has been stored yet, reading SqlExceptionStatus throws; the catch logs it
        // and no event is sent.
        var ev = new GuardValidationSqlEvent()
        {
          IsValid = RuleIsValid, 
          InfoText = StatusText, 
          IsAdmin =IsAdmin ,
          IsServerRunning=IsServerRunning,
          SqlExceptionStatus = _currentSqlCore.SqlExceptionStatus
        };
        OnCheckValidation?.Invoke(this, ev);
      }
      catch (Exception e)
      {
        e.LogError( Log);
   
      }
    }

    private bool CheckSysAdmin()
    {
      try
      {
        if (SqlHelpers.IsSysAdmin(_currentSqlCore))
        {
          StatusText = "";
          IsAdmin = true;
          return true;
        }
        StatusText = "Der Login \"" + _currentSqlCore.AdminLoginName + "\" existiert, hat aber keine Admin Rechte";
        IsAdmin = false;
        return false;
      }
      catch (Exception e)
      {
        // StatusText is not changed here, so it stays empty from the successful connection step.
        LoggingInstaller.LogDebug("Der Login \"" +_currentSqlCore.AdminLoginName + "\" existiert, hat aber keine Admin Rechte" , Log);
        e.LogError(Log);
        IsAdmin = false;
        return false;
      }
     
    }
    /// <summary>
    /// Resets IsServerRunning, IsAdmin and StatusText first, so a failed or throwing test never
    /// keeps an older result.
    /// </summary>
    private bool CheckConnected()
    {
      try
      {
        IsServerRunning = false;
        IsAdmin = false;
        StatusText = "Es konnte keine Verbindung zu dem Server aufgebaut werden.";
        if (_currentSqlCore.TestConnection())
        {
          StatusText = "";
          IsServerRunning = true;
        }
        return IsServerRunning;
      }
      catch (Exception e)
      {
        LoggingInstaller.LogDebug("Es konnte keine Verbindung zu dem Server aufgebaut werden.", Log);
        e.LogError(Log);
        return false;
      }
    }
  }
}
