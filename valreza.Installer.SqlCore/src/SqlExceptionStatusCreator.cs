/*
 * Turns an exception into a SqlExceptionStatus for display. Only a ConnectionFailureException is
 * inspected: when its inner exception is a SqlException, the SQL error number picks a short German
 * text and the presence and running flags; otherwise the outer and inner messages are copied. Any
 * other input type keeps the "Leer" placeholders and number 0, yet still yields a status. A null
 * input, or an exception thrown while classifying or building, yields null instead.
 */
using System;
using System.Data.SqlClient;
using valreza.Installer.Logging;
using Microsoft.SqlServer.Management.Common;
using log4net;

namespace valreza.Installer.SqlCore
{
  public static class SqlExceptionStatusCreator
  {
    private static readonly ILog Log = LogManager.GetLogger(nameof(SqlExceptionStatusCreator));
    public static SqlExceptionStatus Run<T>(T inputException)
    {

      if (inputException == null)
      {
        LoggingInstaller.LogDebug("Es wurde keine Exception an den SqlExceptionStatusCreator weitergeleitet");
        return null;
      }
      // Placeholders that reach the result whenever the input is not a ConnectionFailureException.
      string title = "Leer";
      string header = "Leer";
      string details = "Leer";
      string @short = "Leer";
      int number = 0;
      bool isServerPresent = false;
      bool isServerRunning = false;

      // just for safety.. 
      try
      {
        //https://msdn.microsoft.com/de-de/library/microsoft.sqlserver.management.common.connectionfailureexception(v=sql.140).aspx
        if(inputException is ConnectionFailureException)
        {
          ConnectionFailureException cfe = inputException as ConnectionFailureException;

          if (cfe?.InnerException is SqlException sqlEx)
          {

            title = cfe.Message;
            header = cfe.InnerException.Message;
            details = inputException.ToString();

            //https://msdn.microsoft.com/de-de/library/system.data.sqlclient.sqlerror.number(v=vs.110).aspx
            number = sqlEx.Number;

            // Numbers -1 and 53 mean the server was not reached, so both flags stay false; 2 means
            // found but not started or misconfigured, so present only; 18456 means a failed login,
            // so present and running. For example, number 18456 gives IsServerPresent = true and
            // IsServerRunning = true.
            switch (sqlEx.Number)
            {
              case -1:

                @short = "Der Server wurde nicht gefunden oder auf ihn kann nicht zugegriffen werden";
                LoggingInstaller.LogInfo(@short);

                break;



              case 2:

                @short = "Server gefunden, jedoch ist er falsch konfiguriert oder nicht gestartet ";
                isServerPresent = true;
                LoggingInstaller.LogInfo(@short);
                break;

              case 18456:

                @short = "Server gefunden, jedoch ist der Login fehlerhaft. Benutzer oder Kennwort falsch ";
                isServerPresent = true;
                isServerRunning = true;
                LoggingInstaller.LogInfo(@short);
                break;
              case 53:

                @short = "Der Server wurde nicht gefunden oder auf ihn kann nicht zugegriffen werden";
                LoggingInstaller.LogInfo(@short);
                break;
              default:

                // Unknown numbers get a generic text built from the number and are not logged at
                // info level.
                @short = $"SQL-Fehler-Nummer: {number}";
                break;
            }
          }
          else
          {
            var innerMessage = "";
            // With no inner exception the header stays empty, and the number stays 0 in this
            // branch.
            if (cfe?.InnerException != null)
            {
              innerMessage = cfe.InnerException.Message;
            }
            title = cfe.Message;
            header = innerMessage;
            details = inputException.ToString();
            LoggingInstaller.LogInfo(innerMessage);
          }
        }

      }
      catch (Exception e)
      {
        // Partial values are discarded and null is returned, so callers must handle null as well
        // as a status.
        LoggingInstaller.LogError(e, Log);
        return null;
      }

      SqlExceptionStatus newStatus;

      try
      {
        // Error is set to true on every status built here, including the placeholder case.
        newStatus = new SqlExceptionStatus
        {
          Title = title,
          Header = header,
          Details = details,
          Short = @short,
          Number = number,
          IsServerPresent = isServerPresent,
          IsServerRunning = isServerRunning,
          Error = true
        };
      }
      catch (Exception e)
      {
        LoggingInstaller.LogError(e, Log);
        return null;
      }

      LoggingInstaller.LogDebug($"StatusSqlException erfolgreich angelegt: {title}");
      return newStatus;
    }
  }
}
