/*
 * Finds a SQL Server instance name for the installer. A name from the manifest is returned
 * unchanged. Otherwise the SQL Server instances visible on the network are enumerated on a
 * background task, and a row is turned into a server\instance string. Checked records that an
 * enumeration has run.
 */
using System;
using System.Data.Sql;
using System.Threading.Tasks;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.SqlCore
{
    public class SqlDataSource
    {

        private static readonly ILog Log = LogManager.GetLogger("SqlDataSource");

        public bool Checked { get; private set; }
        public bool ServerInstanceExists { get; private set; }


        public SqlDataSource()
        {
            Checked = false;
        }



        public async Task<string> GetServerInstanceName(string manifestSqlServerInstanceName)
        {
            // A manifest value skips enumeration and leaves Checked false.
            if (!string.IsNullOrEmpty(manifestSqlServerInstanceName))
                return manifestSqlServerInstanceName;

            string serverInstanceName = "";
            try
            {
                await Task.Run(() =>
                {
                    // Retrieve the enumerator instance and then the data.
                    SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                    var table = instance.GetDataSources();

                    // Each row overwrites the result, so the last row returned wins; e.g. rows
                    // (HOST1, empty) and (HOST2, SQLEXPRESS) give HOST2\SQLEXPRESS.
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        foreach (System.Data.DataColumn col in table.Columns)
                        {
                            switch (col.ColumnName)
                            {
                                case "ServerName":
                                    serverInstanceName = row[col].ToString();
                                    LoggingInstaller.LogDebug($"SQL DataSource Server-Name gefunden: {serverInstanceName}");

                                    break;
                                // This assumes the ServerName column comes before InstanceName in
                                // the row. A default instance has an empty instance value and keeps
                                // the plain server name, e.g. "HOST".
                                case "InstanceName":
                                    if (!string.IsNullOrEmpty(row[col].ToString()))
                                        serverInstanceName += $"\\{row[col]}";
                                    LoggingInstaller.LogDebug($"SQL DataSource Instance-Name gefunden: {row[col]}");
                                    break;
                            }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                // Failures are logged, and whatever was built so far, or an empty string, is
                // returned.
                LoggingInstaller.LogError(e, log: Log);
            }

            // Set even after a failed enumeration or when no instance was found.
            Checked = true;
            return serverInstanceName;
        }

    }



}
