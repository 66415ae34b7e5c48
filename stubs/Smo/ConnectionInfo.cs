// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Common): the served
// SMO packages cannot run under Mono. Only the members the installer calls, each doing its work as
// T-SQL sent through System.Data.SqlClient with values as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ConnectionFailureException : Exception
    {
        public ConnectionFailureException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class ServerConnection
    {
        private readonly string _serverInstance;
        private readonly string _password;
        private readonly bool _loginSecure;

        /// <summary>
        /// Windows authentication.
        /// </summary>
        public ServerConnection(string serverInstance)
        {
            _serverInstance = serverInstance;
            _loginSecure = true;
            Login = "";
        }

        /// <summary>
        /// SQL Server authentication.
        /// </summary>
        public ServerConnection(string serverInstance, string login, string password)
        {
            _serverInstance = serverInstance;
            Login = login;
            _password = password;
        }

        public string Login { get; }

        /// <summary>
        /// Sends the whole text as one batch, so a GO separator line reaches the server as text;
        /// SMO's ServerConnection splits the text on its batch separator and runs each batch in
        /// turn.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            return Run(null, sqlCommand, CommandType.Text, null, cmd => cmd.ExecuteNonQuery());
        }

        internal string ConnectionString(string database)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = _serverInstance, InitialCatalog = database ?? "master" };
            if (_loginSecure)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = Login;
                builder.Password = _password;
            }
            return builder.ConnectionString;
        }

        internal T Run<T>(string database, string text, CommandType type, IDictionary<string, object> parameters, Func<SqlCommand, T> work)
        {
            using (var connection = new SqlConnection(ConnectionString(database)))
            using (var command = new SqlCommand(text, connection) { CommandType = type })
            {
                if (parameters != null)
                {
                    foreach (var parameter in parameters) command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                }
                connection.Open();
                return work(command);
            }
        }

        internal void Procedure(string database, string name, IDictionary<string, object> parameters)
        {
            Run(database, name, CommandType.StoredProcedure, parameters, cmd => cmd.ExecuteNonQuery());
        }

        internal List<string> Names(string database, string query, IDictionary<string, object> parameters)
        {
            return Run(database, query, CommandType.Text, parameters, cmd =>
            {
                var names = new List<string>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) names.Add(reader.GetString(0));
                }
                return names;
            });
        }
    }
}
