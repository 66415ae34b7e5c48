namespace valreza.Installer.Interfaces.Enums
{
    /// <summary>
    /// The steps of the wizard. The numbers follow Main's comments; the older names raised by the
    /// pages and listed by GuardCore are aliases of the step they stand for.
    /// </summary>
    public enum EnumStep
    {
        SoftwareSelection = 0,
        /// <summary>
        /// Aliases share their step's value. A switch can therefore list only one name per value,
        /// and ToString may return any of the names.
        /// </summary>
        Start = SoftwareSelection,
        InstallationTarget = 1,
        Target = InstallationTarget,
        /// <summary>
        /// UcSqlConnection equals InstallationTarget (1), not SqlConnection (3).
        /// </summary>
        UcSqlConnection = InstallationTarget,
        CheckWinUserIsValid = 2,
        Buildings = CheckWinUserIsValid,
        SqlConnection = 3,
        Customers = SqlConnection,
        Files = SqlConnection,
        CheckSqlConnectionIsValid = 4,
        Settings = CheckSqlConnectionIsValid,
        Download = 5,
        DownloadFinished = 6,
        AuftragsErfassung = DownloadFinished,
        StartExe = 7,
        Error = StartExe,
        Extract = 8,
        ExtractFinished = 9,
        Settlement = ExtractFinished,
        WindowsTask = 10,
        InstallFinished = WindowsTask,
        RestoreDatabase = 11,
        RestoreUpdLiz = RestoreDatabase,
        CheckSqlData = RestoreDatabase,
        WaitForRestoreDatabase = 12,
        Users = WaitForRestoreDatabase,
        CaptureThisUpdater = 13,
        Updater = CaptureThisUpdater,
        CtUpdater = CaptureThisUpdater,
        InstallUpdater = CaptureThisUpdater,
        CaptureThisLizenz = 14,
        Lizenz = CaptureThisLizenz,
        CheckNuance = CaptureThisLizenz,
        ManuelleInstallation = 15,
        Nuance = ManuelleInstallation,
        CtLicence = ManuelleInstallation,
        InstallLizenzTool = ManuelleInstallation,
        CaptureThisDienste = 16,
        RestoreUpdDienste = CaptureThisDienste,
        CtServices = CaptureThisDienste,
        InstallCaptureThisDienste = CaptureThisDienste,
        /// <summary>
        /// Finish has no alias and is the highest value.
        /// </summary>
        Finish = 17
    }
}
