namespace valreza.Installer.Interfaces.Sql
{
    /// <summary>
    /// Connection and login data of the SQL Server the product is installed on.
    /// </summary>
    public interface ICtSql
    {
        string ServerInstanceName { get; set; }
        string DataBase { get; set; }
        string AdminLoginName { get; set; }
        string AdminLoginPassword { get; set; }
        string CtLoginName { get; set; }
        string CtLoginPassword { get; set; }
        bool IntegratedSecurity { get; set; }
        bool ExternalSqlServer { get; set; }
    }
}
