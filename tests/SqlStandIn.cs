/*
 * Gives the SQL tests one place for the server name, the sa password and new database names, and
 * writes the JSON backup file that RestoreDatabase reads in SqlCoreTests.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace valreza.Installer.Tests
{
    /// <summary>
    /// Where the tests find the SQL Server stand-in that test.sh starts, and a backup in its format.
    /// </summary>
    public static class SqlStandIn
    {
        public const string Server = "(local)";

        /// <summary>
        /// The environment variable wins when it is set, so a server with another sa password only
        /// needs that variable; otherwise the built-in default is used.
        /// </summary>
        public static string SaPassword => Environment.GetEnvironmentVariable("VALREZA_SQL_SA_PASSWORD") ?? "Valreza!Sa1";

        /// <summary>
        /// Ten hex characters of a new GUID make each name unique, so a test never meets a database
        /// left by an earlier run.
        /// </summary>
        public static string NewDatabaseName() => "VALREZA_T" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static string WriteBackup(string folder, string fileName = "Buchhalter.bak")
        {
            // CreateDirectory does nothing if the folder already exists, and WriteAllText
            // overwrites a backup of the same name.
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, fileName);
            File.WriteAllText(path, JsonConvert.SerializeObject(new
            {
                Format = "valreza-sql-standin-backup",
                DatabaseName = "Learning",
                LogicalFiles = new[] { "Learning", "Learning_Log" },
                Tables = new
                {
                    Profiles = new[] { new { DisplayName = "Kundenname" } },
                    Workflows = new[] { new { Storage = "C:\\VALREZA\\Workflow1\\Storage_Kundenname" }, new { Storage = "x" } }
                }
            }));
            return path;
        }
    }
}
