using System;

namespace valreza.Installer.Interfaces.FileItem
{
    /// <summary>
    /// What every installer file descriptor (product package, database, tools) has in common.
    /// </summary>
    public interface IFileItem
    {
        string ProductName { get; set; }
        string FullName { get; set; }
        string FilePath { get; set; }
        string FileName { get; set; }
        string FileVersionNumber { get; set; }
        /// <summary>
        /// The spelling is part of the contract; every implementer must use this exact name.
        /// </summary>
        string Extentsion { get; set; }
        long Size { get; set; }
        bool Download { get; set; }
        /// <summary>
        /// No setter here, so through this interface the status only changes via SetFileStatus.
        /// </summary>
        FileStatus FileStatus { get; }
        event EventHandler FileStatusChanged;
        void SetFileStatus(FileStatus fileStatus);
    }
}

namespace valreza.Installer.Interfaces.CaptureThisVersion
{
    public interface ICaptureThisVersion : FileItem.IFileItem
    {
        bool IsFull { get; set; }
        DateTime CreationDateTime { get; set; }
        string RevisionSvn { get; set; }
        ICaptureThisVersion GetFileItem();
    }
}

namespace valreza.Installer.Interfaces.Nuance
{
    /// <summary>
    /// These carry no members beyond IFileItem; they only tell the file kinds apart by type.
    /// </summary>
    public interface INuanceLizenz : FileItem.IFileItem
    {
    }

    public interface INuanceInstaller : FileItem.IFileItem
    {
    }

    public interface ICRedistributable : FileItem.IFileItem
    {
    }
}

namespace valreza.Installer.Interfaces.PartnerDatenbank
{
    public interface IPartnerDatenbank : FileItem.IFileItem
    {
    }
}

namespace valreza.Installer.Interfaces.ThirdParty
{
    public interface IThirdPartyTool : FileItem.IFileItem
    {
    }
}
