/*
 * Exercises SqlCore against the SQL Server instance named by SqlStandIn.Server. It covers the
 * connection check, sysadmin detection, creating logins and users, restoring, updating and
 * dropping a database, server settings, and the static name checks in SqlHelpers. Each test builds
 * its own SqlCore through Connect, which sets instance and login before any other call is made.
 * Login and database names carry a random GUID suffix, so repeated runs against the same server do
 * not collide with leftovers from earlier runs.
 */
using System;
using System.IO;
using valreza.Installer.SqlCore;
using Xunit;

namespace valreza.Installer.Tests
{
    public class SqlCoreTests
    {
        /// <summary>
        /// A null password falls back to SqlStandIn.SaPassword, so Connect() alone logs in as sa.
        /// Any non-null password, even an empty one, is passed through unchanged because ?? only
        /// replaces null.
        /// </summary>
        private static SqlCore.SqlCore Connect(string login = "sa", string password = null)
        {
            var core = new SqlCore.SqlCore();
            core.SetSqlInstanceAndAdminLogin(SqlStandIn.Server, false, login, password ?? SqlStandIn.SaPassword);
            return core;
        }

        [Fact]
        public void ConnectionTestPassesWithTheRightPasswordAndDescribesAWrongOne()
        {
            Assert.True(Connect().TestConnection());

            // A wrong password must fail without throwing and leave the details on
            // SqlExceptionStatus. 18456 is SQL Server's login-failed error number, and
            // IsServerRunning stays true because the server did answer.
            var wrong = Connect(password: "falsch");
            Assert.False(wrong.TestConnection());
            Assert.Equal(18456, wrong.SqlExceptionStatus.Number);
            Assert.True(wrong.SqlExceptionStatus.IsServerRunning);
            Assert.StartsWith("Server gefunden, jedoch ist der Login fehlerhaft", wrong.SqlExceptionStatus.Short);
        }

        [Fact]
        public void OnlyASysadminLoginIsSysAdmin()
        {
            var sa = Connect();
            Assert.True(SqlHelpers.IsSysAdmin(sa));

            // Eight hex characters of a new GUID keep the login name unique per run. LoginOnly is
            // called with a null database, since no database user is wanted.
            var plainName = "plain" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(sa.SqlLoginAndUser.CreateLoginAndUser(plainName, "Plain1", SqlCore.SqlCore.CreateUserAndLogin.LoginOnly, null));
            var plain = Connect(plainName, "Plain1");
            Assert.True(plain.TestConnection());
            // The new login can connect but holds no sysadmin role, so IsSysAdmin must report
            // false for it while it reported true for sa.
            Assert.False(SqlHelpers.IsSysAdmin(plain));
        }

        [Fact]
        public void RestoreCreateLoginAndUserAndUpdateTheDatabase()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var core = Connect();
                var database = SqlStandIn.NewDatabaseName();
                // The folder name DB&ST, with its ampersand, matches the folder in which the
                // installed product keeps its backup, as WizardTests checks.
                var backup = SqlStandIn.WriteBackup(Path.Combine(dir.Path, "DB&ST"));
                var target = Path.Combine(dir.Path, "Database");

                // GetDatabaseState returns null for a database that does not exist, and the state
                // text such as ONLINE once it is restored.
                Assert.Null(core.SqlDatabaseTasks.GetDatabaseState(database));
                Assert.True(core.SqlDatabaseTasks.RestoreDatabase(database, target, backup));
                Assert.Equal("ONLINE", core.SqlDatabaseTasks.GetDatabaseState(database));
                Assert.True(core.SqlDatabaseTasks.IsAvailable(database));
                // The restored files are named after the new database rather than the backup's
                // logical names: database + .mdf and database + _Log.ldf inside target.
                Assert.True(File.Exists(Path.Combine(target, database + ".mdf")));
                Assert.True(File.Exists(Path.Combine(target, database + "_Log.ldf")));

                var ctLogin = "ct" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Both creates the login and a user in the given database. IS_ROLEMEMBER returns 1
                // only if that user was also put into db_owner, and Convert.ToInt64 accepts
                // whichever integer type GetScalar returns.
                Assert.True(core.SqlLoginAndUser.CreateLoginAndUser(ctLogin, "Ct1", SqlCore.SqlCore.CreateUserAndLogin.Both, database));
                Assert.True(SqlHelpers.LoginExist(core.Server, ctLogin));
                Assert.True(SqlHelpers.UserExist(core.Server, core.Server.Databases[database], ctLogin));
                Assert.Equal(1L, Convert.ToInt64(core.SqlDatabaseTasks.GetScalar($"USE [{database}]; SELECT IS_ROLEMEMBER('db_owner', '{ctLogin}')")));

                core.SqlDatabaseTasks.SetWorkflowPath("/tmp/valreza/Workflow1/Storage_Demo", database);
                core.SqlDatabaseTasks.SetProfileDisplayName("Demo", database);
                Assert.Equal("/tmp/valreza/Workflow1/Storage_Demo", core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 Storage FROM [{database}].[dbo].[Workflows]"));
                // The backup's second Workflows row held 'x'. Null here shows that SetWorkflowPath
                // rewrote every row, not only the first, and that GetScalar returns null when no
                // row matches.
                Assert.Null(core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 Storage FROM [{database}].[dbo].[Workflows] WHERE Storage = 'x'"));
                Assert.Equal("Demo", core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 DisplayName FROM [{database}].[dbo].[Profiles]"));

                // After a drop the state is null again and the data file is gone. A second restore
                // into the same target then succeeds, and withReplace: true restores over the
                // existing database, bringing back the backup's DisplayName in place of Demo.
                Assert.True(core.SqlDatabaseTasks.DropDatabase(database));
                Assert.Null(core.SqlDatabaseTasks.GetDatabaseState(database));
                Assert.False(File.Exists(Path.Combine(target, database + ".mdf")));
                Assert.True(core.SqlDatabaseTasks.RestoreDatabase(database, target, backup));
                Assert.True(core.SqlDatabaseTasks.RestoreDatabase(database, target, backup, withReplace: true));
                Assert.Equal("Kundenname", core.SqlDatabaseTasks.GetScalar($"SELECT TOP 1 DisplayName FROM [{database}].[dbo].[Profiles]"));
                Assert.True(core.SqlDatabaseTasks.DropDatabase(database));
                // without a destination the files go to the instance's default folders
                Assert.True(core.SqlDatabaseTasks.RestoreDatabase(database, "", backup));
                Assert.True(core.SqlDatabaseTasks.DropDatabase(database));

                // A missing backup file surfaces as FileNotFoundException rather than as a false
                // return.
                Assert.Throws<FileNotFoundException>(() => core.SqlDatabaseTasks.RestoreDatabase(database, target, Path.Combine(dir.Path, "missing.bak")));
            }
        }

        [Fact]
        public void ServerSettingsAreSent()
        {
            var core = Connect();
            // As sa both settings calls succeed. The same call from a login without sysadmin
            // rights returns false instead of throwing.
            Assert.True(core.SqlServerSettings.AllowServerAuth());
            Assert.True(core.SqlServerSettings.AllowRemoteAccess());

            var plain = "plain" + Guid.NewGuid().ToString("N").Substring(0, 8);
            core.SqlLoginAndUser.CreateLoginAndUser(plain, "Plain1", SqlCore.SqlCore.CreateUserAndLogin.LoginOnly, null);
            Assert.False(Connect(plain, "Plain1").SqlServerSettings.AllowRemoteAccess());
        }

        [Fact]
        public void NameRulesRejectWrongCharactersAndEmptyValues()
        {
            // WrongCharDetector takes any number of names and returns true if any of them holds a
            // rejected character: an underscore passes, while a space or a hyphen fails. The
            // server-name variant accepts a backslash and a hyphen but rejects a semicolon.
            Assert.False(SqlHelpers.WrongCharDetector("sa", "valreza_ct", "VALREZA_Demo1"));
            Assert.True(SqlHelpers.WrongCharDetector("sa", "valreza ct", "VALREZA_Demo1"));
            Assert.True(SqlHelpers.WrongCharDetector("VALREZA_Demo-1"));
            Assert.False(SqlHelpers.WrongCharServerNameDetector("HOST\\SQL-1"));
            Assert.True(SqlHelpers.WrongCharServerNameDetector("HOST;DROP"));
            // EmptyDetector returns true if any argument is empty or null, so one null among six
            // values is enough.
            Assert.True(SqlHelpers.EmptyDetector("(local)", "sa", ""));
            Assert.False(SqlHelpers.EmptyDetector("(local)", "sa", "pw"));
            Assert.True(SqlHelpers.EmptyDetector("(local)", "sa", "pw", "db", null, "x"));
        }
    }
}
