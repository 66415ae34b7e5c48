// Part of the SQL Server stand-in: executes the T-SQL the installer sends against the kept state.
// Known statements: USE, SELECT (constants, functions, sys.databases, sys.server_principals,
// sys.database_principals and user tables, with TOP and WHERE col = value), UPDATE,
// RESTORE DATABASE ... FROM DISK ... WITH REPLACE/MOVE, ALTER DATABASE ... SET, DROP DATABASE,
// IF DB_ID(...) IS [NOT] NULL BEGIN ... END and EXEC of xp_instance_regwrite, sp_configure,
// sp_addlogin, sp_password, sp_grantdbaccess and sp_addrolemember. Anything else is answered
// with a SQL error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace SqlServerStandIn
{
    public class Engine
    {
        private readonly object _lock = new object();
        private readonly ServerState _state = new ServerState();
        private readonly string _stateFile;
        private readonly string _dataFolder;

        public Engine(string saPassword, string stateFile, string dataFolder)
        {
            _stateFile = stateFile;
            _dataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(_dataFolder);
            if (File.Exists(stateFile)) JsonConvert.PopulateObject(File.ReadAllText(stateFile), _state);
            // The sa login is reset to the given password and sysadmin on every start, whatever
            // the state file held.
            _state.Logins["sa"] = new LoginEntry { Name = "sa", Password = saPassword, SysAdmin = true };
            if (!_state.Configurations.ContainsKey("remote access")) _state.Configurations["remote access"] = 1;
            Save();
        }

        private void Save()
        {
            File.WriteAllText(_stateFile, JsonConvert.SerializeObject(_state, Formatting.Indented));
        }

        public void Login(Session session, string user, string password, string database)
        {
            lock (_lock)
            {
                if (!_state.Logins.TryGetValue(user, out var login) || login.Password != password)
                    throw new SqlError(18456, $"Login failed for user '{user}'.", 14);
                session.Login = login.Name;
                if (!string.IsNullOrEmpty(database)) session.Database = OpenDatabase(session, database).Name;
            }
        }

        public List<Result> ExecuteBatch(Session session, string text, Dictionary<string, object> parameters)
        {
            lock (_lock)
            {
                try
                {
                    var parser = new Parser(new Lexer(text).Tokens, this, session, parameters);
                    var results = new List<Result>();
                    foreach (var statement in parser.ParseAll()) statement(results);
                    return results;
                }
                finally
                {
                    Save();
                }
            }
        }

        public List<Result> ExecuteProcedure(Session session, string name, List<KeyValuePair<string, object>> parameters)
        {
            lock (_lock)
            {
                try
                {
                    var results = new List<Result>();
                    Procedure(session, name, parameters, results);
                    return results;
                }
                finally
                {
                    Save();
                }
            }
        }

        private bool IsSysAdmin(Session session) => _state.Logins.TryGetValue(session.Login, out var l) && l.SysAdmin;

        private void RequireSysAdmin(Session session)
        {
            if (!IsSysAdmin(session)) throw new SqlError(15247, "User does not have permission to perform this action.");
        }

        private Database OpenDatabase(Session session, string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return new Database { Name = "master" };
            if (!_state.Databases.TryGetValue(name, out var db) || db.State != "ONLINE" ||
                !(IsSysAdmin(session) || db.Users.Values.Contains(session.Login, StringComparer.OrdinalIgnoreCase)))
                throw new SqlError(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.", 11);
            return db;
        }

        internal Result Use(Session session, string name)
        {
            session.Database = OpenDatabase(session, name).Name;
            return new Result { Database = session.Database };
        }

        private Database CurrentDatabase(Session session)
        {
            if (!_state.Databases.TryGetValue(session.Database, out var db))
                throw new SqlError(208, "This object is not available in the database master.");
            return db;
        }

        internal object Function(Session session, string name, List<object> args)
        {
            string Arg(int i) => i < args.Count ? Convert.ToString(args[i]) : null;
            switch (name.ToUpperInvariant())
            {
                case "SERVERPROPERTY":
                    switch (Arg(0)?.ToUpperInvariant())
                    {
                        case "INSTANCEDEFAULTDATAPATH":
                        // Both paths give the one data folder with a trailing separator; SQL
                        // Server reports its configured default data and log folders.
                        case "INSTANCEDEFAULTLOGPATH": return _dataFolder + Path.DirectorySeparatorChar;
                        case "PRODUCTVERSION": return "15.0.2000.5";
                        default: return null;
                    }
                case "DB_ID":
                    if (Arg(0) == null) return null;
                    if (Arg(0).Equals("master", StringComparison.OrdinalIgnoreCase)) return 1L;
                    // Ids count from 5 in the order the databases were restored, so they shift
                    // after a drop: the second gets 6; SQL Server keeps each id.
                    var index = _state.Databases.Keys.ToList().FindIndex(k => k.Equals(Arg(0), StringComparison.OrdinalIgnoreCase));
                    return index < 0 ? (object)null : index + 5L;
                case "IS_SRVROLEMEMBER":
                    // Only sysadmin is known; for any other fixed server role this returns null,
                    // where SQL Server gives 0 or 1.
                    if (!Arg(0).Equals("sysadmin", StringComparison.OrdinalIgnoreCase)) return null;
                    if (!_state.Logins.TryGetValue(Arg(1) ?? session.Login, out var login)) return null;
                    return login.SysAdmin ? 1L : 0L;
                case "IS_ROLEMEMBER":
                    var db = CurrentDatabase(session);
                    var user = Arg(1) ?? session.Login;
                    if (!db.Users.ContainsKey(user)) return null;
                    return db.Roles.TryGetValue(Arg(0), out var members) && members.Contains(user, StringComparer.OrdinalIgnoreCase) ? 1L : 0L;
                default:
                    throw new SqlError(195, $"'{name}' is not a recognized built-in function name.", 15);
            }
        }

        /// <summary>
        /// The rows of a table or system view as column name to value.
        /// </summary>
        internal List<Dictionary<string, object>> Table(Session session, List<string> name)
        {
            var table = name.Last();
            var schema = name.Count > 1 ? name[name.Count - 2] : "dbo";
            var dbName = name.Count > 2 ? name[0] : session.Database;
            if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, object> Row(params object[] pairs)
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i < pairs.Length; i += 2) row[(string)pairs[i]] = pairs[i + 1];
                    return row;
                }

                switch (table.ToLowerInvariant())
                {
                    case "databases":
                        // Only master and restored databases are listed; tempdb, model and msdb do
                        // not exist here.
                        var list = new List<Dictionary<string, object>> { Row("name", "master", "database_id", 1L, "state_desc", "ONLINE") };
                        list.AddRange(_state.Databases.Values.Select(d => Row("name", d.Name, "database_id", Function(session, "DB_ID", new List<object> { d.Name }), "state_desc", d.State)));
                        return list;
                    case "server_principals":
                        return _state.Logins.Values.Select(l => Row("name", l.Name, "type", "S")).Concat(new[] { Row("name", "sysadmin", "type", "R") }).ToList();
                    case "database_principals":
                        var db = dbName.Equals(session.Database, StringComparison.OrdinalIgnoreCase) ? CurrentDatabase(session) : OpenDatabase(session, dbName);
                        return db.Users.Select(u => Row("name", u.Key, "type", "S")).Concat(db.Roles.Keys.Select(r => Row("name", r, "type", "R"))).ToList();
                }
                throw new SqlError(208, $"Invalid object name 'sys.{table}'.");
            }

            var database = dbName.Equals(session.Database, StringComparison.OrdinalIgnoreCase) && !dbName.Equals("master", StringComparison.OrdinalIgnoreCase)
                ? CurrentDatabase(session)
                : OpenDatabase(session, dbName);
            if (!database.Tables.TryGetValue(table, out var rows)) throw new SqlError(208, $"Invalid object name '{string.Join(".", name)}'.");
            return rows;
        }

        internal Result Restore(Session session, string name, string disk, bool replace, Dictionary<string, string> moves)
        {
            RequireSysAdmin(session);
            if (disk == null || !File.Exists(disk))
                throw new SqlError(3201, $"Cannot open backup device '{disk}'. Operating system error 2(The system cannot find the file specified.).");
            BackupFile backup;
            try
            {
                backup = JsonConvert.DeserializeObject<BackupFile>(File.ReadAllText(disk));
            }
            catch (JsonException)
            {
                backup = null;
            }
            if (backup?.Format != "valreza-sql-standin-backup" || backup.LogicalFiles == null)
                throw new SqlError(3241, $"The media family on device '{disk}' is incorrectly formed. SQL Server cannot process this media family.");
            if (_state.Databases.ContainsKey(name) && !replace)
                throw new SqlError(3154, $"The backup set holds a backup of a database other than the existing '{name}' database.");
            foreach (var logical in moves.Keys.Where(k => !backup.LogicalFiles.Contains(k, StringComparer.OrdinalIgnoreCase)))
                throw new SqlError(3234, $"Logical file '{logical}' is not part of database '{name}'. Use RESTORE FILELISTONLY to list the logical file names.");

            // Without MOVE a file goes to the data folder as name_logical.mdf; SQL Server would
            // reuse the paths recorded in the backup.
            var files = backup.LogicalFiles.Select(l => new DatabaseFile
            {
                LogicalName = l,
                PhysicalName = moves.TryGetValue(l, out var target) ? target : Path.Combine(_dataFolder, name + "_" + l + ".mdf")
            }).ToList();
            foreach (var file in files)
            {
                var directory = Path.GetDirectoryName(file.PhysicalName);
                if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory) || Directory.Exists(file.PhysicalName))
                    throw new SqlError(5133, $"Directory lookup for the file \"{file.PhysicalName}\" failed with the operating system error 3(The system cannot find the path specified.).");
            }

            if (_state.Databases.ContainsKey(name)) Drop(session, name);
            foreach (var file in files) File.WriteAllText(file.PhysicalName, $"SQL Server stand-in file {file.LogicalName} of database {name}\n");
            // Only a db_owner role and no users are created, whatever the backup held.
            _state.Databases[name] = new Database
            {
                Name = name,
                Files = files,
                Tables = new Dictionary<string, List<Dictionary<string, object>>>(backup.Tables ?? new Dictionary<string, List<Dictionary<string, object>>>(), StringComparer.OrdinalIgnoreCase),
                Roles = { ["db_owner"] = new List<string>() }
            };
            return new Result();
        }

        internal Result Drop(Session session, string name)
        {
            RequireSysAdmin(session);
            if (!_state.Databases.TryGetValue(name, out var db))
                throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.");
            foreach (var file in db.Files.Where(f => File.Exists(f.PhysicalName))) File.Delete(file.PhysicalName);
            _state.Databases.Remove(name);
            return new Result();
        }

        /// <summary>
        /// Only checks that the database exists: the SET options are skipped by the parser and
        /// change nothing.
        /// </summary>
        internal Result AlterDatabase(Session session, string name)
        {
            RequireSysAdmin(session);
            if (!_state.Databases.ContainsKey(name))
                throw new SqlError(5011, $"User does not have permission to alter database '{name}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            return new Result();
        }

        internal void Procedure(Session session, string name, List<KeyValuePair<string, object>> args, List<Result> results)
        {
            object Arg(int i, string named)
            {
                var byName = args.FirstOrDefault(a => a.Key.TrimStart('@').Equals(named, StringComparison.OrdinalIgnoreCase));
                if (byName.Key != null) return byName.Value;
                return i < args.Count && string.IsNullOrEmpty(args[i].Key) ? args[i].Value : null;
            }

            string Text(int i, string named) => Convert.ToString(Arg(i, named));
            var shortName = name.Split('.').Last().ToLowerInvariant();
            switch (shortName)
            {
                case "xp_instance_regwrite":
                    RequireSysAdmin(session);
                    // Writes to a name-keyed dictionary in the state file, not the registry; the
                    // value type argument at position 3 is ignored.
                    _state.Registry[Text(0, "rootkey") + "\\" + Text(1, "key") + "\\" + Text(2, "value_name")] = Arg(4, "value");
                    break;
                case "sp_configure":
                    RequireSysAdmin(session);
                    var option = Text(0, "configname");
                    if (!_state.Configurations.ContainsKey(option ?? ""))
                        throw new SqlError(15123, $"The configuration option '{option}' does not exist, or it may be an advanced option.");
                    // Takes effect at once, with no RECONFIGURE needed and no range check; only
                    // options already in the state are accepted, and a new state seeds just remote
                    // access.
                    _state.Configurations[option] = Convert.ToInt64(Arg(1, "configvalue"));
                    break;
                case "sp_addlogin":
                    RequireSysAdmin(session);
                    var loginName = Text(0, "loginame");
                    if (_state.Logins.ContainsKey(loginName))
                        throw new SqlError(15025, $"The server principal '{loginName}' already exists.");
                    _state.Logins[loginName] = new LoginEntry { Name = loginName, Password = Text(1, "passwd") ?? "" };
                    break;
                case "sp_password":
                    // The old password argument is never checked, even when a login changes its
                    // own password.
                    var target = Text(2, "loginame") ?? session.Login;
                    if (!target.Equals(session.Login, StringComparison.OrdinalIgnoreCase)) RequireSysAdmin(session);
                    if (!_state.Logins.TryGetValue(target, out var entry))
                        throw new SqlError(15151, $"Cannot alter the login '{target}', because it does not exist or you do not have permission.");
                    entry.Password = Text(1, "new") ?? "";
                    break;
                case "sp_grantdbaccess":
                    RequireSysAdmin(session);
                    var db = CurrentDatabase(session);
                    var login = Text(0, "loginame");
                    var user = Text(1, "name_in_db") ?? login;
                    if (!_state.Logins.ContainsKey(login ?? ""))
                        throw new SqlError(15007, $"'{login}' is not a valid login or you do not have permission.");
                    if (db.Users.ContainsKey(user))
                        throw new SqlError(15023, $"User, group, or role '{user}' already exists in the current database.");
                    db.Users[user] = login;
                    break;
                case "sp_addrolemember":
                    RequireSysAdmin(session);
                    var database = CurrentDatabase(session);
                    var role = Text(0, "rolename");
                    var member = Text(1, "membername");
                    // After a restore db_owner is the only role, so db_datareader and the other
                    // fixed roles give error 15410 here, unlike SQL Server.
                    if (!database.Roles.TryGetValue(role ?? "", out var members))
                        throw new SqlError(15410, $"User or role '{role}' does not exist in this database.");
                    if (!database.Users.ContainsKey(member ?? ""))
                        throw new SqlError(15410, $"User or role '{member}' does not exist in this database.");
                    if (!members.Contains(member, StringComparer.OrdinalIgnoreCase)) members.Add(member);
                    break;
                default:
                    throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            }
            results.Add(new Result());
        }
    }
}
