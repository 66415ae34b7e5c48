/*
 * Provisions a SQL Server login and a matching database user with db_owner rights through SMO on
 * the Server passed to the constructor. CreateLoginAndUser dispatches on the requested mode to up
 * to three steps. Each step rejects names that SqlHelpers.WrongCharDetector flags and reports its
 * outcome as a bool. An existing login has its password reset and an existing user counts as
 * success, so repeated runs end in the same state. In the combined modes every step runs even
 * after an earlier one fails, and the overall result is false if any step failed.
 */
using System;
using valreza.Installer.Logging;
using log4net;
using Microsoft.SqlServer.Management.Smo;

namespace valreza.Installer.SqlCore
{
  public class SqlLoginAndUser
  {
    private static readonly ILog Log = LogManager.GetLogger(typeof(SqlLoginAndUser));

    private readonly Server _server;

    public SqlLoginAndUser(Server server)
    {
      // A null server is rejected here, so the private steps use _server without checking.
      _server = server ?? throw new ArgumentNullException(nameof(server));
    }

    public bool CreateLoginAndUser(string ctLoginName, string ctLoginPassword, SqlCore.CreateUserAndLogin createUserAndLogin, string databaseName)
    {
      LoggingInstaller.LogInfo(nameof(CreateLoginAndUser), Log);
      LoggingInstaller.LogDebug("Name: " + ctLoginName + " | " + $"CreateUserAndLogin: {createUserAndLogin} | " + "DatabaseName: " + databaseName, Log);
      switch (createUserAndLogin)
      {
        case SqlCore.CreateUserAndLogin.LoginOnly:
          return CreateLogin(ctLoginName, ctLoginPassword);

        case SqlCore.CreateUserAndLogin.SetUserOnDataBaseOnly:
        {
          var userCreated = CreateUser(ctLoginName, databaseName);
          var roleAdded = AddUserToDbOwnerRole(ctLoginName, databaseName);
          return userCreated && roleAdded;
        }

        case SqlCore.CreateUserAndLogin.Both:
        {
          var loginCreated = CreateLogin(ctLoginName, ctLoginPassword);
          // CreateUser maps the user to the login of the same name, so this step relies on the
          // login created above or on one that already exists.
          var userCreated = CreateUser(ctLoginName, databaseName);
          var roleAdded = AddUserToDbOwnerRole(ctLoginName, databaseName);
          return loginCreated && userCreated && roleAdded;
        }

        // An undefined enum value throws instead of returning false.
        default:
          throw new ArgumentOutOfRangeException(nameof(createUserAndLogin), createUserAndLogin, null);
      }
    }

    private bool CreateLogin(string loginName, string password)
    {
      if (SqlHelpers.WrongCharDetector(loginName))
      {
        LoggingInstaller.LogDebug($"Login {loginName} enhält nicht erlaubte Zeichen", Log);
        return false;
      }

      // For an existing login the password is overwritten; if that fails the step fails, otherwise
      // it reports success without creating anything.
      if (SqlHelpers.LoginExist(_server, loginName))
      {
        if (!SqlHelpers.SetLoginPassword(_server, loginName, password)) return false;
        LoggingInstaller.LogDebug($"Der Login \"{loginName}\" existiert bereits", Log);
        return true;
      }
      try
      {
        LoggingInstaller.LogDebug("New Login", Log);
        Microsoft.SqlServer.Management.Smo.Login csLogin = new Microsoft.SqlServer.Management.Smo.Login(_server, loginName)
        {
          LoginType = LoginType.SqlLogin
        };
        // If the name is empty the method falls through to the failure log and returns false
        // without creating the login.
        if (!string.IsNullOrEmpty(csLogin.Name))
        {
          LoggingInstaller.LogDebug($"Create CT! SqlUser: {csLogin.Name}", Log);
          // Policy enforcement is switched off before Create, so the password is not checked
          // against the Windows password policy.
          csLogin.PasswordPolicyEnforced = false;
          csLogin.Create(password);
          return true;
        }
      }
      catch (Exception e)
      {
        // Errors are logged and turned into a false result, not rethrown.
        LoggingInstaller.LogError(e, Log);
      }

      LoggingInstaller.LogDebug($"Login {loginName} konnte nicht angelegt werden", Log);
      return false;

    }

    private bool CreateUser(string userName, string databaseName)
    {
      //Prüfe auf illegale Zeichen (SqlInjection)
      if (SqlHelpers.WrongCharDetector(userName) || SqlHelpers.WrongCharDetector(databaseName))
      {
        LoggingInstaller.LogDebug($"User {userName} konnte wegen ungueltiger Zeichen nicht angelegt werden", Log);
        return false;
      }
			
			// The database object is looked up first, and DatabaseExist judges that object rather
			// than the name.
			var db = _server.Databases[databaseName];
      if (!SqlHelpers.DatabaseExist(_server, db))
      {
        LoggingInstaller.LogDebug($"User {userName} konnte nicht angelegt werden, weil die Datenbank nicht existiert", Log);
        return false;
      }

      // An already present user counts as success, so reruns do not fail at this step.
      if (SqlHelpers.UserExist(_server, db, userName))
      {
        LoggingInstaller.LogDebug($"User {userName} existiert bereits", Log);
        return true;
      }
      // Only SqlException is caught here; other exception types from Create propagate to the
      // caller, unlike in the other two steps.
      try
      {
        
        LoggingInstaller.LogInfo("New User", Log);
        LoggingInstaller.LogDebug("CreateUser: " + userName + " on Database: " + databaseName, Log);
        var csUser = new User(db, userName)
        {
          Login = userName
        };
        csUser.Create();
        LoggingInstaller.LogDebug($"User {userName} konnte erfolgreich angelegt werden", Log);
        return true;
      }
      catch (System.Data.SqlClient.SqlException e)
      {
        LoggingInstaller.LogDebug($"User {userName} konnte nicht angelegt werden", Log);
        LoggingInstaller.LogError(e, Log);
      }
      return false;

    }

    private bool AddUserToDbOwnerRole(string userName, string databaseName)
    {
      //Prüfe auf illegale Zeichen (SqlInjection)
      if (SqlHelpers.WrongCharDetector(userName) || SqlHelpers.WrongCharDetector(databaseName))
      {
        LoggingInstaller.LogDebug($"User {userName} konnte wegen ungueltiger Zeichen nicht angelegt werden", Log);
        return false;
      }

      var db = _server.Databases[databaseName];
      if (!SqlHelpers.DatabaseExist(_server, db))
      {
        LoggingInstaller.LogDebug($"User {userName} konnte nicht angelegt werden, weil die Datenbank nicht existiert", Log);
        return false;
      }

      try
      {
        // Membership is added without a prior check; any exception is logged and returns false.
        db.Roles["db_owner"].AddMember(userName);
        // Reloads the database object's state after the membership change.
        db.Refresh();
        LoggingInstaller.LogDebug($"User {userName} hat db_owner Rechte", Log);
        return true;
      }
      catch (Exception ex)
      {
        LoggingInstaller.LogDebug($"User {userName} konnte keine db_owner Rechte bekommen", Log);
        LoggingInstaller.LogError(ex, Log);
      }
      return false;
    }

  }
}
