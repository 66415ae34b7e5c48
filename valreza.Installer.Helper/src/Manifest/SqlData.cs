using valreza.Installer.Interfaces.Sql;

namespace valreza.Installer.Helper.Manifest
{
    /// <summary>
    /// The SQL Server, database and logins chosen on the SQL page.
    /// </summary>
    public class SqlData : ICtSql
    {
        public string ServerInstanceName { get; set; }
        public string DataBase { get; set; }
        public string AdminLoginName { get; set; }
        public string AdminLoginPassword { get; set; }
        public string CtLoginName { get; set; }
        public string CtLoginPassword { get; set; }
        public bool IntegratedSecurity { get; set; }
        public bool ExternalSqlServer { get; set; }
    }
}
