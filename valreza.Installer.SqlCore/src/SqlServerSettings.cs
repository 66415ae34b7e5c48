/*
 * Changes two server-wide settings over the SqlCore connection: the authentication mode and the
 * remote access option. Each method first requires integrated security or a sysadmin login, then
 * runs one T-SQL statement and reports success as a bool, logging and swallowing any exception.
 */
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.SqlCore
{
  public class SqlServerSettings
  {
    private static readonly ILog Log = LogManager.GetLogger(nameof(SqlServerSettings));

    private readonly SqlCore _sqlCore;
    private readonly bool IntegratedSecurity;


    public SqlServerSettings(SqlCore sqlCore)
    {
      _sqlCore = sqlCore;

      // Read once here, so later changes to the SqlCore flag do not affect these checks.
      IntegratedSecurity = sqlCore.IntegratedSecurity;
    }


    public bool AllowServerAuth()
    {

      if (!IntegratedSecurity && !SqlHelpers.IsSysAdmin(_sqlCore)) return false;
      try
      {
        // LoginMode 2 in the instance registry key selects mixed Windows and SQL Server
        // authentication; the service must restart before the change takes effect.
        _sqlCore.Server.ConnectionContext.ExecuteNonQuery("EXEC xp_instance_regwrite N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'LoginMode', REG_DWORD, 2");
        LoggingInstaller.LogInfo("User-Authentifizierung auf dem Server erlaubt", Log);
        return true;
      }
      catch (System.Exception e)
      {
        LoggingInstaller.LogInfo("User-Authentifizierung auf dem Server konnte NICHT geprüft/erlaubt werden. Bitte manuell prüfen", Log);
        LoggingInstaller.LogError(e, Log);
      }
      return false;
    }

    public bool AllowRemoteAccess()
    {
      if (!IntegratedSecurity && !SqlHelpers.IsSysAdmin(_sqlCore)) return false;
      try
      {
        _sqlCore.Server.ConnectionContext.ExecuteNonQuery("EXEC sys.sp_configure N'remote access', N'1';");
        LoggingInstaller.LogInfo("Remote-Verbindungen auf dem Server erlaubt", Log);
        return true;

      }
      catch (System.Exception e)
      {
        LoggingInstaller.LogInfo("Remote-Verbindung wurde auf dem Server NICHT geprüft/erlaubt. Bitte manuell prüfen", Log);
        LoggingInstaller.LogError(e, Log);

      }
      return false;
    }

  }
}
