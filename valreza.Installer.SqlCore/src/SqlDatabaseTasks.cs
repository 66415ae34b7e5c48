/*
 * Runs installer database work over ADO.NET with an admin connection string that targets master.
 * It checks whether a database exists and its state, drops it, restores it from a backup file, and
 * updates Profiles and Workflows rows in an installed database. Each method opens its own
 * connection and disposes it before returning; AdminConCtDatabase derives per-database strings
 * from the same admin credentials. Most methods log and return false or null instead of throwing.
 * RestoreDatabase throws for a missing backup or blank name, and retries once with the server's
 * default paths when a restore into an explicit directory fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.SqlCore
{
    public class SqlDatabaseTasks
    {
        private static readonly ILog Log = LogManager.GetLogger("SqlDatabaseTasks");
        /// <summary>
        /// Connection string for master supplied by SqlCore; it is null when SqlCore had no
        /// instance set.
        /// </summary>
        private readonly string _adminConMaster;

        public SqlDatabaseTasks(string adminConnectionString)
        {
            _adminConMaster = adminConnectionString;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every profile row receives the name. Returns false
        /// when the update fails.
        /// </summary>
        public bool SetProfileDisplayName(string clientDisplayName, string database)
        {
            // The connection targets the given database rather than master; it is built outside
            // the try, so an error there is thrown instead of turned into false.
            using (var conn = new SqlConnection(AdminConCtDatabase(database)))
            {
                var queryString = "UPDATE [dbo].[Profiles] SET  [DisplayName] = @clientDisplayName";
                var command = new SqlCommand(queryString, conn);
                // The name travels as a parameter, so quotes in it cannot change the statement
                // text.
                command.Parameters.Add("@clientDisplayName", SqlDbType.NVarChar);
                command.Parameters["@clientDisplayName"].Value = clientDisplayName;

                try
                {
                    conn.Open();
                    command.ExecuteNonQuery();
                    return true;
                }
                catch (Exception exception)
                {
                    LoggingInstaller.LogError(exception, Log);
                }
            }

            return false;
        }

        /// <summary>
        /// Every workflow row gets the same storage path. Like SetProfileDisplayName, this returns
        /// false when the update fails.
        /// </summary>
        public bool SetWorkflowPath(string storagePath, string database)
        {
            using (var conn = new SqlConnection(AdminConCtDatabase(database)))
            {
                var queryString = "UPDATE [dbo].[Workflows] SET [Storage] = @storagePath";
                var command = new SqlCommand(queryString, conn);
                command.Parameters.Add("@storagePath", SqlDbType.NVarChar);
                command.Parameters["@storagePath"].Value = storagePath;

                try
                {
                    conn.Open();
                    LoggingInstaller.LogDebug($"Connection status: {conn.State}", Log);
                    command.ExecuteNonQuery();
                    return true;
                }
                catch (Exception exception)
                {
                    LoggingInstaller.LogError(exception, Log);
                }
            }

            return false;
        }

        public bool IsAvailable(string databaseName)
        {
            try
            {
                // TOP 1 with the name filter yields either the name or no row; ExecuteScalar gives
                // null for no row, which becomes an empty string and fails the comparison.
                const string dbGet = @"USE MASTER;
                    SELECT TOP 1 name FROM sys.Databases WHERE name=@DatabaseName";

                using (var conn = new SqlConnection(_adminConMaster))
                {
                    conn.Open();
                    using (var cmd = new SqlCommand(dbGet, conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("DatabaseName", databaseName));
                        var result = cmd.ExecuteScalar()?.ToString() ?? "";

                        // Case-insensitive, so asking for mydb matches a database named MyDb.
                        if (string.Equals(result, databaseName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            LoggingInstaller.LogInfo("Successful found Database");
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                return false;
            }
        }

        public string GetDatabaseState(string databaseName)
        {
            try
            {
                using (var conn = new SqlConnection(_adminConMaster))
                {
                    conn.Open();
                    // Returns the state_desc text such as ONLINE or RESTORING, or null when no
                    // such database exists or on error.
                    using (var cmd = new SqlCommand(@"USE MASTER;
                    SELECT TOP 1 state_desc FROM sys.databases WHERE name=@DatabaseName", conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("DatabaseName", databaseName));
                        return cmd.ExecuteScalar()?.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                return null;
            }
        }

        public bool DropDatabase(string databaseName)
        {
            try
            {
                //Bracket-Injection verhindern:
                var dbEscaped = databaseName.Replace("]", "]]");
                // DB_ID takes the name as a parameter, but ALTER and DROP need an identifier, so
                // the name goes between brackets with each ] doubled; e.g. a]b becomes [a]]b].
                // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions first, since DROP
                // DATABASE fails while the database is in use.
                var dbDrop = @"USE MASTER;
                    IF DB_ID(@DatabaseName) IS NOT NULL
                    BEGIN
                        ALTER DATABASE [" + dbEscaped + @"] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                        DROP DATABASE [" + dbEscaped + @"];
                    END";
                using (var conn = new SqlConnection(_adminConMaster))
                {
                    conn.Open();
                    using (var cmd = new SqlCommand(dbDrop, conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("DatabaseName", databaseName));
                        cmd.ExecuteNonQuery();
                    }
                }

                // Also logs success and returns true when the database did not exist, because the
                // IF then skips the drop.
                LoggingInstaller.LogInfo("Vorhandene Datenbank '" + databaseName + "' wurde verworfen.");
                return true;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                return false;
            }
        }

        /// <summary>
        /// Runs the given text unchanged on master and returns the first column of the first row,
        /// or null for no row or on error; RestoreDatabase uses it to read server properties.
        /// </summary>
        public object GetScalar(string sqlCommand)
        {
            try
            {
                using (var conn = new SqlConnection(_adminConMaster))
                {
                    conn.Open();
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        return cmd.ExecuteScalar();
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                return null;
            }
        }

        public bool RestoreDatabase(string databaseName, string destinationDatabasePath, string backUpPath,
            bool withReplace = false)
        {
            // These two checks run before the try, so they throw to the caller instead of
            // returning false or triggering the retry.
            if (!File.Exists(backUpPath))
            {
                throw new FileNotFoundException("Backup not found!", backUpPath);
            }

            if (string.IsNullOrWhiteSpace(databaseName))
            {
                throw new ArgumentNullException(nameof(databaseName));
            }

            try
            {
                LoggingInstaller.LogInfo($"Restore Database");
                var dataPath = string.Empty;
                var logPath = string.Empty;

                // With an explicit destination, the files are named after the database; e.g.
                // D:\Data and Shop give D:\Data\Shop.mdf and D:\Data\Shop_Log.ldf.
                if (!string.IsNullOrWhiteSpace(destinationDatabasePath))
                {
                    if (!Directory.Exists(destinationDatabasePath))
                    {
                        Directory.CreateDirectory(destinationDatabasePath);
                    }

                    dataPath = Path.Combine(destinationDatabasePath, $"{databaseName}.mdf");
                    LoggingInstaller.LogDebug("dataPath: " + dataPath);
                    logPath = Path.Combine(destinationDatabasePath, $"{databaseName}_Log.ldf");
                    LoggingInstaller.LogDebug("logPath: " + logPath);
                }

                // Program Files folder names are cut out; e.g. C:\Program Files (x86)\App\Shop.mdf
                // becomes C:\App\Shop.mdf. Empty paths pass through unchanged, so the default
                // lookups below still apply.
                dataPath = CorrectDataPath(dataPath, "Program Files (x86)", "Program Files");
                logPath = CorrectDataPath(logPath, "Program Files (x86)", "Program Files");

                if (string.IsNullOrWhiteSpace(dataPath))
                {
                    // With no destination given, the files go to the instance's default
                    // directories.
                    dataPath = Path.Combine(GetScalar("SELECT ServerProperty(N'InstanceDefaultDataPath')")?.ToString() ?? "", $"{databaseName}.mdf");
                }

                if (string.IsNullOrWhiteSpace(logPath))
                {
                    // If the property query returns null, only the bare file name remains.
                    logPath = Path.Combine(GetScalar("SELECT ServerProperty(N'InstanceDefaultLogPath')")?.ToString() ?? "", $"{databaseName}_Log.ldf");
                }

                CreateDirectoryIfMissing(dataPath);
                CreateDirectoryIfMissing(logPath);

                // The MOVE clauses name the logical files Learning and Learning_Log, so the backup
                // must contain files with exactly these logical names, otherwise RESTORE fails and
                // the catch runs.
                var sqlDatabaseRestore = @"USE MASTER;
                                RESTORE DATABASE @DatabaseName
                                FROM DISK = @BackUpPath ";
                sqlDatabaseRestore += "WITH ";
                // REPLACE lets the restore overwrite an existing database of the same name.
                if (withReplace)
                {
                    sqlDatabaseRestore += "REPLACE, ";
                }

                sqlDatabaseRestore += "MOVE 'Learning' TO @DataPath, ";
                sqlDatabaseRestore += "MOVE 'Learning_Log' TO @LogPath ";
                using (var conn = new SqlConnection(_adminConMaster))
                {
                    conn.Open();
                    using (var cmd = new SqlCommand(sqlDatabaseRestore, conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("DatabaseName", databaseName));
                        cmd.Parameters.Add(new SqlParameter("BackUpPath", backUpPath));
                        if (!string.IsNullOrWhiteSpace(dataPath))
                            cmd.Parameters.Add(new SqlParameter("DataPath", dataPath));
                        if (!string.IsNullOrWhiteSpace(logPath))
                            cmd.Parameters.Add(new SqlParameter("LogPath", logPath));
                        cmd.ExecuteNonQuery();
                        LoggingInstaller.LogInfo("Successful Restore Database");
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                // A failed restore into an explicit destination is retried once with an empty
                // destination, so the server's default paths are used. The retry has no
                // destination and cannot recurse further, but it re-checks the backup file and can
                // throw.
                if (!string.IsNullOrWhiteSpace(destinationDatabasePath))
                {
                    return RestoreDatabase(databaseName, string.Empty, backUpPath, withReplace);
                }

                return false;
            }
        }

        /// <summary>
        /// If the file is missing, this falls back to the only .bak file in the same folder. With
        /// several .bak files it picks the first one whose path contains the expected base name, or
        /// keeps the original path when none does. Errors are logged, and the original path is then
        /// returned.
        /// </summary>
        public static string CheckAndFixBackupFileName(string backUpPath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(backUpPath);
                if (!fileInfo.Exists)
                {
                    Log.Warn($"Can not find {backUpPath} try alternatives...");
                    string[] files =
                        Directory.GetFiles(fileInfo.Directory.FullName, "*.bak", SearchOption.TopDirectoryOnly);
                    if (files.Length == 1)
                    {
                        backUpPath = files.First();
                    }
                    else if (files.Length > 1)
                    {
                        // The base name is searched in each full path, case-sensitively; e.g.
                        // missing D:\b\Shop.bak with files D:\b\Shop_1.bak and D:\b\Other.bak
                        // gives D:\b\Shop_1.bak.
                        backUpPath = files.Where(x => x.Contains(Path.GetFileNameWithoutExtension(backUpPath))).
                            FirstOrDefault() ?? backUpPath;
                    }
                    else
                    {
                        throw new FileNotFoundException(backUpPath);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return backUpPath;
        }

        /// <summary>
        /// Takes a full file path and creates only its parent directory, together with any missing
        /// parents.
        /// </summary>
        private static void CreateDirectoryIfMissing(string dataPathWithFileName)
        {
            FileInfo fileInfo = new FileInfo(dataPathWithFileName);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
        }

        /// <summary>
        /// Patterns apply in the given order; the (x86) name comes first because removing Program
        /// Files first would leave a stray (x86) folder segment. The cut leaves two adjacent
        /// backslashes, which are collapsed to one.
        /// </summary>
        private static string CorrectDataPath(string dataPath, params string[] pathsToReplace)
        {
            foreach (var pathToReplace in pathsToReplace)
            {
                if (dataPath.Contains(pathToReplace))
                {
                    dataPath = dataPath.Replace(pathToReplace, "").Replace(@"\\", @"\");
                }
            }

            return dataPath;
        }

        /// <summary>
        /// Keeps the server and admin credentials of the master string and switches only the
        /// initial catalog to the given database.
        /// </summary>
        private string AdminConCtDatabase(string database)
        {
            var csb = new SqlConnectionStringBuilder(_adminConMaster)
            {
                InitialCatalog = database
            };
            return csb.ConnectionString;
        }
    }
}
