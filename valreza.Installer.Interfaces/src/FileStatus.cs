namespace valreza.Installer.Interfaces
{
    /// <summary>
    /// State of one installer file, shown as an icon on the download page.
    /// </summary>
    public enum FileStatus
    {
        INIT = 0,
        FOUND,
        NOT_FOUND,
        NOT_VALID,
        DONE
    }
}
