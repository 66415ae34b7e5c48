/*
 * Static checks used around installer SQL setup. They test whether a database, database user or
 * server login exists on an SMO Server, and whether names contain characters outside a small
 * allowed set or are empty. Others test whether the current login is sysadmin, or change a SQL
 * login's password with guards that skip the connected login and any sysadmin. The instance
 * properties form a plain settable record implementing ICtSql, and none of the static methods read
 * them.
 */
using valreza.Installer.Interfaces.Sql;
using valreza.Installer.Logging;
using log4net;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Login = Microsoft.SqlServer.Management.Smo.Login;


namespace valreza.Installer.SqlCore
{
    public class SqlHelpers : ICtSql
    {
        private static readonly ILog Log = LogManager.GetLogger("SqlHelpers");

        /// <summary>
        /// Matches any character that is not an ASCII letter, digit or underscore, so a match means
        /// the input is rejected.
        /// </summary>
        private static readonly string _regExStandardMatchPattern = "[^a-zA-Z0-9_]";
        /// <summary>
        /// Same set plus backslash and hyphen, so HOST\SQLEXPRESS or my-host pass but a dot does
        /// not.
        /// </summary>
        private static readonly string _regExServerMatchPattern = "[^a-zA-Z0-9_\\\\-]";

        public string ServerInstanceName { get; set; }
        public string DataBase { get; set; }
        public string AdminLoginName { get; set; }
        public string AdminLoginPassword { get; set; }
        public string CtLoginName { get; set; }
        public string CtLoginPassword { get; set; }
        public bool IntegratedSecurity { get; set; }
        public bool ExternalSqlServer { get; set; }

        /// <summary>
        /// Checks the database first; user names are compared case-sensitively, unlike logins in
        /// LoginExist.
        /// </summary>
        public static bool UserExist(Server currentServer, Database currentDatabase, string name)
        {
            if (DatabaseExist(currentServer, currentDatabase))
            {
                foreach (User user in currentDatabase.Users)
                {
                    if (user.Name == name)
                    {
                        return true;
                    }
                }

                LoggingInstaller.LogInfo("User existiert nicht: " + name, Log);
            }
            else
            {
                LoggingInstaller.LogInfo($@"Datenbank existiert nicht: {currentDatabase}", Log);
            }
            return false;
        }

        public static bool LoginExist(Server currentServer, string name)
        {
            try
            {
                foreach (Login login in currentServer.Logins)
                {
                    if (String.Equals(login.Name, name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            catch (SqlException exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }

            LoggingInstaller.LogDebug("Login " + name + " existiert nicht", Log);
            return false;
        }

        /// <summary>
        /// A null database gives false; otherwise the name must match a server database exactly,
        /// case included.
        /// </summary>
        public static bool DatabaseExist(Server currentServer, Database currentDatabase)
        {
            if (currentDatabase == null)
            {
                return false;
            }
            foreach (Database db in currentServer.Databases)
            {
                if (db.Name == currentDatabase.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty string has no disallowed character and passes, so emptiness is left to
        /// EmptyDetector; a null argument makes Match throw.
        /// </summary>
        public static bool WrongCharDetector(string adminLoginName, string ctUserAndLoginName, string databaseName)
        {
            Regex regex = new Regex(_regExStandardMatchPattern);

            Match matchAdminLoginName = regex.Match(adminLoginName);
            Match matchCtUserAndLoginName = regex.Match(ctUserAndLoginName);
            Match matchDatabaseName = regex.Match(databaseName);

            return matchAdminLoginName.Success || matchDatabaseName.Success || matchCtUserAndLoginName.Success;
        }
        
        public static bool WrongCharDetector(string name)
        {
            Regex regex = new Regex(_regExStandardMatchPattern);
            Match matchName = regex.Match(name);

            return matchName.Success;
        }



        public static bool WrongCharServerNameDetector(string serverName)
        {
            Regex regex = new Regex(_regExServerMatchPattern);

            // Regex.Escape only adds backslashes, which the pattern allows, so the original
            // characters still decide; HOST.local stays rejected for its dot, and a space is
            // rejected too.
            Match matchServerName = regex.Match(Regex.Escape(serverName));

            return matchServerName.Success;

        }

        /// <summary>
        /// Uses IsNullOrEmpty, so whitespace-only values count as filled here, unlike the setters
        /// in SqlCore.
        /// </summary>
        public static bool EmptyDetector(string instanceName, string adminLoginName, string adminLoginPassword, string databaseName, string ctUserAndLoginName, string ctUserAndLoginPassword)
        {
            List<string> values = new List<string> { instanceName, adminLoginName, adminLoginPassword, databaseName, ctUserAndLoginName, ctUserAndLoginPassword };
            foreach (string value in values)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return true;
                }
            }
            return false;

        }

        public static bool EmptyDetector(string instanceName, string adminLoginName, string adminLoginPassword)
        {
            List<string> values = new List<string> { instanceName, adminLoginName, adminLoginPassword };
            foreach (string value in values)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return true;
                }
            }
            return false;

        }

        public static bool IsSysAdmin(SqlCore currentSqlCore)
        {
            bool isAdmin = false;

            try
            {
                // With integrated security the login is treated as sysadmin without asking the
                // server.
                if (currentSqlCore.IntegratedSecurity)
                {
                    LoggingInstaller.LogDebug("IntegratedSecurity: isAdmin = true", Log);
                    isAdmin = true;
                }
                else if (LoginExist(currentSqlCore.Server, currentSqlCore.Server.ConnectionContext.Login))
                {
                    Login login = new Login(currentSqlCore.Server, currentSqlCore.Server.ConnectionContext.Login);
                    isAdmin = login.IsMember("sysadmin");
                    LoggingInstaller.LogInfo(isAdmin
                        ? "Der Login " + currentSqlCore.Server.ConnectionContext.Login + " ist sysadmin"
                        : "Der Login " + currentSqlCore.Server.ConnectionContext.Login + " ist kein sysadmin", Log);
                }

                // A connected login that LoginExist cannot find also returns false here; the
                // not-exists message below is logged only after an exception.
                return isAdmin;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }
            LoggingInstaller.LogInfo("Der Login " + currentSqlCore.Server.ConnectionContext.Login + " existiert nicht", Log);

            return false;
        }



        public static bool SetLoginPassword(Server currentSqlServer, string name, string password)
        {
            // Case-sensitive comparison with the connected login, whose password this method
            // leaves unchanged.
            if (currentSqlServer.ConnectionContext.Login == name)
            {
                LoggingInstaller.LogInfo("Der Login " + name + " ist der gerade angemeldete Admin, das Passwort wird NICHT geändert", Log);
                return false;
            }

            Microsoft.SqlServer.Management.Smo.Login login = new Microsoft.SqlServer.Management.Smo.Login(currentSqlServer, name);
            login.LoginType = LoginType.SqlLogin;

            // IsMember runs before the try, so errors while checking the role reach the caller;
            // members of sysadmin keep their password.
            if (login.IsMember("sysadmin"))
            {
                LoggingInstaller.LogInfo("Der Login " + name + " ist sysadmin, darum wird das Passwort NICHT geändert", Log);
                return false;
            }
            try
            {
                login.ChangePassword(password);
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogInfo("Passwort für " + name + " konnte NICHT geändert werden!");
                LoggingInstaller.LogError(exception);
                return false;
            }
            LoggingInstaller.LogInfo("Das Passwort für den Login " + name + " wurde gesetzt", Log);

            return true;
        }


    }
}
