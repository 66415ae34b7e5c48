// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Smo): the served SMO
// packages cannot run under Mono. Only the members the installer calls, each doing its work as
// T-SQL sent through System.Data.SqlClient with values as parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum ServerStatus
    {
        Online = 1,
        Offline = 2
    }

    public enum LoginType
    {
        WindowsUser = 0,
        WindowsGroup = 1,
        SqlLogin = 2
    }

    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; }

        /// <summary>
        /// Connects to the server; a failed connection or login throws ConnectionFailureException.
        /// </summary>
        public ServerStatus Status
        {
            get
            {
                try
                {
                    ConnectionContext.Run(null, "SELECT SERVERPROPERTY('ProductVersion')", CommandType.Text, null, cmd => cmd.ExecuteScalar());
                    return ServerStatus.Online;
                }
                catch (Exception e)
                {
                    throw new ConnectionFailureException("Failed to connect to server " + ConnectionContext.ConnectionString(null).Split(';')[0] + ".", e);
                }
            }
        }

        /// <summary>
        /// Lists only logins of type S and queries anew on each read; SMO's cached Logins also
        /// holds Windows logins and groups.
        /// </summary>
        public IEnumerable<Login> Logins =>
            ConnectionContext.Names(null, "SELECT name FROM sys.server_principals WHERE type = @type", new Dictionary<string, object> { ["type"] = "S" })
                .Select(name => new Login(this, name)).ToList();

        public DatabaseCollection Databases => new DatabaseCollection(this);
    }

    public class DatabaseCollection : IEnumerable<Database>
    {
        private readonly List<Database> _databases;

        internal DatabaseCollection(Server server)
        {
            _databases = server.ConnectionContext.Names(null, "SELECT name FROM sys.databases", null).Select(n => new Database(server, n)).ToList();
        }

        /// <summary>
        /// Null when the server has no database of that name.
        /// </summary>
        public Database this[string name] => _databases.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<Database> GetEnumerator() => _databases.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Database
    {
        internal readonly Server Server;

        public Database(Server server, string name)
        {
            Server = server;
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Only users of type S, unlike SMO's Users, which also holds Windows users and groups.
        /// </summary>
        public IEnumerable<User> Users =>
            Server.ConnectionContext.Names(Name, "SELECT name FROM sys.database_principals WHERE type = @type", new Dictionary<string, object> { ["type"] = "S" })
                .Select(n => new User(this, n)).ToList();

        public DatabaseRoleCollection Roles => new DatabaseRoleCollection(this);

        /// <summary>
        /// Does nothing, whereas SMO reloads properties; here every read queries the server anew.
        /// </summary>
        public void Refresh()
        {
        }

        public override string ToString() => "[" + Name + "]";

    }

    public class DatabaseRoleCollection
    {
        private readonly Database _database;

        internal DatabaseRoleCollection(Database database)
        {
            _database = database;
        }

        /// <summary>
        /// Gives a role for any name; SMO gives null for an unknown role, while here it fails only
        /// in AddMember.
        /// </summary>
        public DatabaseRole this[string name] => new DatabaseRole(_database, name);
    }

    public class DatabaseRole
    {
        private readonly Database _database;
        private readonly string _name;

        internal DatabaseRole(Database database, string name)
        {
            _database = database;
            _name = name;
        }

        public void AddMember(string name)
        {
            _database.Server.ConnectionContext.Procedure(_database.Name, "sp_addrolemember",
                new Dictionary<string, object> { ["rolename"] = _name, ["membername"] = name });
        }
    }

    public class Login
    {
        private readonly Server _server;

        public Login(Server server, string name)
        {
            _server = server;
            Name = name;
        }

        public string Name { get; }
        /// <summary>
        /// Never read: Create always adds a SQL login by sp_addlogin, where SMO uses these to pick
        /// Windows logins and the policy check.
        /// </summary>
        public LoginType LoginType { get; set; }
        public bool PasswordPolicyEnforced { get; set; }

        public void Create(string password)
        {
            _server.ConnectionContext.Procedure(null, "sp_addlogin",
                new Dictionary<string, object> { ["loginame"] = Name, ["passwd"] = password });
        }

        public bool IsMember(string role)
        {
            var result = _server.ConnectionContext.Run(null, "SELECT IS_SRVROLEMEMBER(@role, @login)", CommandType.Text,
                new Dictionary<string, object> { ["role"] = role, ["login"] = Name }, cmd => cmd.ExecuteScalar());
            return result != null && result != DBNull.Value && Convert.ToInt32(result) == 1;
        }

        public void ChangePassword(string password)
        {
            _server.ConnectionContext.Procedure(null, "sp_password",
                new Dictionary<string, object> { ["old"] = null, ["new"] = password, ["loginame"] = Name });
        }
    }

    public class User
    {
        private readonly Database _database;

        public User(Database database, string name)
        {
            _database = database;
            Name = name;
        }

        public string Name { get; }
        public string Login { get; set; }

        public void Create()
        {
            _database.Server.ConnectionContext.Procedure(_database.Name, "sp_grantdbaccess",
                new Dictionary<string, object> { ["loginame"] = Login, ["name_in_db"] = Name });
        }
    }
}
