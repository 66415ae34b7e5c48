/*
 * Fetches the local Windows services off the calling thread and turns the state of a SQL Server
 * engine service into a SqlServiceStatus with a German description and a matching enum value. The
 * service list is fetched once and scanned in order, and every controller is disposed in the
 * finally block. When no engine service yields a known state, the result is UnInstalled. When
 * fetching the list throws, null is returned.
 */
using System;
using System.ServiceProcess;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.SqlCore.SqlService
{
  /// <summary>
  /// Reports the state of the first local SQL Server engine service (MSSQLSERVER or MSSQL$name).
  /// </summary>
  public class SqlServiceChecker
  {

    /// <summary>
    /// The logger is named "SqlHelpers", so entries from this class appear under that name.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger("SqlHelpers");

    public async Task<SqlServiceStatus> CheckSqlServiceExists()
    {
      // Stays null unless the scan completes, and that null is what the caller gets when fetching
      // fails.
      SqlServiceStatus sqlServiceStatus = null;
      ServiceController[] svcs = null;
      try
      {
        svcs = await GetServices();
        foreach (var svc in svcs)
        {
          // Errors reading one service, such as its Status, are logged and the scan moves on to
          // the next service.
          try
          {
            // Only the engine matches, not side services such as MSSQLFDLauncher; the first match in
            // enumeration order decides, so with several instances the result follows that order.
            if (svc.ServiceName != "MSSQLSERVER" && !svc.ServiceName.StartsWith("MSSQL$"))
            {
              continue;
            }
            // Each known state returns immediately; the cast relies on
            // ValrezaServiceControllerStatus sharing values 1 to 7 with ServiceControllerStatus,
            // so Running is 4 in both.
            switch (svc.Status)
            {
              case ServiceControllerStatus.ContinuePending:
                return new SqlServiceStatus
                {
                  Description = $"SQL-Server Dienst ContinuePending",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };

              case ServiceControllerStatus.Paused:
                return new SqlServiceStatus
                {
                  Description = $"Lokaler SQL-Server Dienst installiert, jedoch pausiert",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              case ServiceControllerStatus.PausePending:
                return new SqlServiceStatus
                {
                  Description = $"SQL-Server Dienst PausePending",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              case ServiceControllerStatus.Running:
                return new SqlServiceStatus
                {
                  Description = $"Lokaler SQL-Server Dienst ist installiert und läuft",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              case ServiceControllerStatus.StartPending:
                return new SqlServiceStatus
                {
                  Description = $"SQL-Server Dienst StartPending",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              case ServiceControllerStatus.Stopped:
                return new SqlServiceStatus
                {
                  Description = $"Lokaler SQL-Server Dienst installiert, jedoch gestoppt",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              case ServiceControllerStatus.StopPending:
                return new SqlServiceStatus
                {
                  Description = $"SQL-Server Dienst StopPending",
                  Status = (ValrezaServiceControllerStatus)svc.Status
                };
              // A state outside the listed ones skips this service and the scan continues.
              default:
                continue;


            }
          }
          catch (Exception e)
          {
            LoggingInstaller.LogError(e, Log);
          }
        }
        sqlServiceStatus = new SqlServiceStatus
        {
          Description = $"SQL-Server Dienst nicht installiert",
          Status = ValrezaServiceControllerStatus.UnInstalled
        };
      }
      catch (Exception e)
      {
        LoggingInstaller.LogError(e, Log);
      }
      finally
      {
        // Disposal also runs after an early return from inside the loop, because finally executes
        // before the method exits.
        if (svcs != null)
          foreach (var svc in svcs) svc.Dispose();
      }
      return sqlServiceStatus;
    }

    private async Task<ServiceController[]> GetServices()
    {
      // ServiceController.GetServices blocks, so it runs on a thread-pool thread and the awaiting
      // caller's thread is not held.
      return await Task.Run(() => ServiceController.GetServices());
    }


  }
}
