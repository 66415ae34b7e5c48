// Part of the SQL Server stand-in: the server's state (logins, databases, users, roles, tables)
// and the small types the protocol and the engine share.
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    public class SqlError : Exception
    {
        public SqlError(int number, string message, byte errorClass = 16) : base(message)
        {
            Number = number;
            Class = errorClass;
        }

        public int Number { get; }
        public byte Class { get; }
    }

    public class Result
    {
        public List<string> Columns;
        public List<object[]> Rows = new List<object[]>();
        public long RowCount = -1;
        public string Database;
    }

    public class Session
    {
        public string Login;
        public string Database = "master";
    }

    public class LoginEntry
    {
        public string Name;
        public string Password;
        public bool SysAdmin;
    }

    public class DatabaseFile
    {
        public string LogicalName;
        public string PhysicalName;
    }

    public class Database
    {
        public string Name;
        public string State = "ONLINE";
        public List<DatabaseFile> Files = new List<DatabaseFile>();
        public Dictionary<string, string> Users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<string>> Roles = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<Dictionary<string, object>>> Tables =
            new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Every name here compares without regard to case, whatever collation a SQL Server would use.
    /// </summary>
    public class ServerState
    {
        public Dictionary<string, LoginEntry> Logins = new Dictionary<string, LoginEntry>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Database> Databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, long> Configurations = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, object> Registry = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The stand-in's backup format: a JSON file with the logical files and the table rows.
    /// </summary>
    public class BackupFile
    {
        public string Format;
        public string DatabaseName;
        public List<string> LogicalFiles;
        public Dictionary<string, List<Dictionary<string, object>>> Tables;
    }
}
