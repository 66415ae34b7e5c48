/*
 * Holds the SQL Server instance name and admin credentials chosen during installation and turns
 * them into an SMO Server plus helper objects. SetSqlInstanceAndAdminLogin validates input,
 * records the authentication mode and then calls CreateServerAndHelpers. That call builds the
 * Server from the stored values, wraps it in the login, settings and database-task helpers, and
 * resets SqlExceptionStatus. TestConnection probes the built Server. The connection-string methods
 * turn the same stored values into ADO.NET strings for the master database. Server and the helpers
 * stay null until CreateServerAndHelpers runs.
 */
using System;
using System.Data.SqlClient;
using log4net;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using valreza.Installer.Logging;

namespace valreza.Installer.SqlCore
{
    public class SqlCore
    {

        private static readonly ILog Log = LogManager.GetLogger("SqlCore");

        public enum CreateUserAndLogin
        {
            Both,
            LoginOnly,
            SetUserOnDataBaseOnly
        }

        /// <summary>
        /// Null until CreateServerAndHelpers runs, and null again if CreateServer fails;
        /// TestConnection then catches the resulting exception and returns false.
        /// </summary>
        public Server Server { get; private set; }

        /// <summary>
        /// Replaced by a fresh instance on each CreateServerAndHelpers call and by
        /// SqlExceptionStatusCreator's result when TestConnection catches an exception; a status
        /// other than Online leaves it unchanged.
        /// </summary>
        public SqlExceptionStatus SqlExceptionStatus { get; private set; }
        /// <summary>
        /// These public fields are replaced on each CreateServerAndHelpers call, so references
        /// taken earlier keep the helpers built for the previous Server.
        /// </summary>
        public SqlLoginAndUser SqlLoginAndUser;
        public SqlServerSettings SqlServerSettings;
        public SqlDatabaseTasks SqlDatabaseTasks;

        public string ServerInstanceName { get; private set; }
        public bool IntegratedSecurity { get; private set; }
        public string AdminLoginName { get; private set; }
        public string AdminLoginPassword { get; private set; }
        /// <summary>
        /// True once CreateServer has produced a Server object; it does not mean the server was
        /// reached, which TestConnection checks.
        /// </summary>
        public bool ServerCreated { get; private set; }

        /// <summary>
        /// Gates both connection-string methods; only SetSqlInstanceAndAdminLogin sets it true, and
        /// only after all required values were accepted.
        /// </summary>
        public bool SqlInstanceAndAdminLoginSet { get; private set; }

        public SqlCore()
        {
            ServerCreated = false;
            SqlInstanceAndAdminLoginSet = false;
        }

        /// <summary>
        /// Order matters: Server is built first so SqlLoginAndUser receives it, and
        /// GetConnectionStringAdmin needs SqlInstanceAndAdminLoginSet already true, otherwise
        /// SqlDatabaseTasks receives null.
        /// </summary>
        public void CreateServerAndHelpers()
        {
            Server = CreateServer();
            SqlLoginAndUser = new SqlLoginAndUser(Server);
            SqlServerSettings = new SqlServerSettings(this);
            SqlDatabaseTasks = new SqlDatabaseTasks(GetConnectionStringAdmin());
            SqlExceptionStatus = new SqlExceptionStatus();
        }


        /// <summary>
        /// With integrated security only the instance name is required and the login name and
        /// password are ignored. SQL authentication needs all three non-blank values. If any value
        /// is rejected, SqlInstanceAndAdminLoginSet and IntegratedSecurity stay as they were and the
        /// helpers are not rebuilt.
        /// </summary>
        public void SetSqlInstanceAndAdminLogin(string inputServerInstanceName, bool integratedSecurity, string inputAdminName, string adminLoginPassword)
        {
            try
            {
                if (integratedSecurity)
                {
                    if (SetInstanceName(inputServerInstanceName))
                    {
                        // Both flags are set before CreateServerAndHelpers because CreateServer
                        // reads IntegratedSecurity and GetConnectionStringAdmin checks
                        // SqlInstanceAndAdminLoginSet.
                        IntegratedSecurity = true;
                        SqlInstanceAndAdminLoginSet = true;
                        CreateServerAndHelpers();
                    }
                }
                else
                {
                    // Short-circuit evaluation applies the setters in order. With a valid instance
                    // and a blank admin name, ServerInstanceName is already overwritten even
                    // though the call is rejected.
                    if (SetInstanceName(inputServerInstanceName) && SetAdminLoginName(inputAdminName) &&
                        SetAdminLoginPassword(adminLoginPassword))
                    {
                        IntegratedSecurity = false;
                        SqlInstanceAndAdminLoginSet = true;
                        CreateServerAndHelpers();
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions, including those thrown while building helpers, are logged and
                // swallowed; the flags set just before may then already be true.
                LoggingInstaller.LogError(exception, log: Log);
            }
        }


        private bool SetInstanceName(string inputServerInstanceName)
        {
            try
            {
                // Whitespace-only input counts as blank here, which is stricter than EmptyDetector
                // in SqlHelpers.
                if (string.IsNullOrWhiteSpace(inputServerInstanceName))
                {
                    LoggingInstaller.LogDebug("ServerInstanceName konnte nicht gesetzt werden, weil Parameter leer ist");
                    return false;
                }

                ServerInstanceName = inputServerInstanceName;

                LoggingInstaller.LogDebug("ServerInstanceName wurde auf " + ServerInstanceName + " gesetzt");
                return true;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, log: Log);
                return false;
            }
        }

        private bool SetAdminLoginName(string inputAdminLoginName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(inputAdminLoginName))
                {
                    LoggingInstaller.LogDebug("AdminLoginName konnte nicht gesetzt werden, weil Parameter leer ist");
                    return false;
                }

                AdminLoginName = inputAdminLoginName;

                LoggingInstaller.LogDebug("AdminLoginName  wurde auf " + AdminLoginName + " gesetzt");
                return true;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, log: Log);
                return false;
            }
        }

        private bool SetAdminLoginPassword(string inputAdminLoginPassword)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(inputAdminLoginPassword))
                {
                    LoggingInstaller.LogDebug(
                        "AdminLoginPassword konnte nicht gesetzt werden, weil Parameter leer ist");
                    return false;
                }

                AdminLoginPassword = inputAdminLoginPassword;

                // Only the fact that the password was set is logged, not its value.
                LoggingInstaller.LogDebug("AdminLoginPassword gesetzt", Log);
                return true;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, log: Log);
                return false;
            }
        }

        public Server CreateServer()
        {
            ServerConnection serverConnection;
            try
            {
                // With integrated security, any admin name and password stored earlier are
                // ignored.
                if (IntegratedSecurity)
                {
                    serverConnection = new ServerConnection(ServerInstanceName);
                    LoggingInstaller.LogDebug("ServerInstanceName erstellt mit IntegratedSecurity", Log);
                }
                else
                {
                    serverConnection = new ServerConnection(ServerInstanceName, AdminLoginName, AdminLoginPassword);
                    LoggingInstaller.LogDebug("ServerInstanceName erstellt mit Login " + AdminLoginName + " ", Log);
                }
                // The flag is set as soon as the connection object exists; a failure in the
                // ServerConnection or Server constructor lands in the catch, which clears the flag
                // and returns null.
                ServerCreated = true;
                return new Server(serverConnection);
            }
            catch (Exception exception)
            {
                ServerCreated = false;
                LoggingInstaller.LogError(exception, log: Log);
                return null;
            }
        }

        public bool TestConnection()
        {
            try
            {
                // Reading Status contacts the server; any status other than Online falls through
                // to false without updating SqlExceptionStatus.
                if (Server.Status == ServerStatus.Online)
                {
                    LoggingInstaller.LogDebug("SQL-Server erreichbar", Log);
                    return true;
                }
            }
            catch (Exception exception)
            {
                // The exception is translated into a status object so callers can inspect why the
                // test failed.
                SqlExceptionStatus = SqlExceptionStatusCreator.Run(exception);
                LoggingInstaller.LogDebug("SQL connection Test fehlgeschalgen", Log);
                LoggingInstaller.LogError(exception, log: Log);
            }

            return false;
        }

        public string GetConnectionStringAdmin()
        {
            // Returns null rather than an empty string when nothing is set, unlike
            // GetConnectionStringCt.
            if (!SqlInstanceAndAdminLoginSet)
            {
                LoggingInstaller.LogDebug("ConnectionStringAdmin konnte nicht erstellt werden", Log);
                return null;
            }
            try
            {
                // Example: instance HOST\SQLEXPRESS with integrated security gives a string with
                // Data Source=HOST\SQLEXPRESS, Initial Catalog=Master and Integrated
                // Security=True.
                var connectionString = new SqlConnectionStringBuilder
                {
                    DataSource = ServerInstanceName,
                    InitialCatalog = "Master"
                };


                if (IntegratedSecurity)
                {
                    connectionString.IntegratedSecurity = IntegratedSecurity;
                }
                else
                {
                    connectionString.UserID = AdminLoginName;
                    connectionString.Password = AdminLoginPassword;
                }

                return connectionString.ConnectionString;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, log: Log);
            }

            LoggingInstaller.LogDebug("ConnectionStringAdmin konnte nicht erstellt werden", Log);
            return null;
        }

        public string GetConnectionStringCt(string ctLoginName, string ctLoginPassword)
        {
            // Returns an empty string, not null, both here and after an error below.
            if (!SqlInstanceAndAdminLoginSet)
            {
                LoggingInstaller.LogDebug("ConnectionStringCt konnte nicht erstellt werden", Log);
                return "";
            }
            try
            {
                // Always uses SQL authentication with the given credentials, whatever
                // IntegratedSecurity is; the check above only requires the instance to be set.
                var connectionString = new SqlConnectionStringBuilder
                {
                    DataSource = ServerInstanceName,
                    InitialCatalog = "Master",
                    UserID = ctLoginName,
                    Password = ctLoginPassword
                };

                return connectionString.ConnectionString;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, log: Log);
            }

            LoggingInstaller.LogDebug("ConnectionStringCt konnte nicht erstellt werden", Log);
            return "";
        }
    }
}
