/*
 * These plain data classes form the object graph that Json.NET fills from the installer's JSON
 * configuration. InstallerConfig is the root, and each of its properties maps a JSON object or
 * array by property name, which Json.NET matches case-insensitively by default. The classes hold
 * no logic or validation, so any section missing from the JSON stays null and numbers default to
 * zero.
 */
using System.Collections.Generic;

namespace valreza.Installer.GlobalConfig.ConfigObject
{
    public class InstallerConfig {

        /// <summary>
        /// The JSON key follows this property name, DatenBank, not the class name Datenbank.
        /// </summary>
        public Datenbank DatenBank { get; set; }

        public Ftp Ftp { get; set; }

        public FtpPath FtpPath { get; set; }

        public GeneralPath GeneralPath { get; set; }

        public Admin Admin { get; set; }

        public Task Task { get; set; }

        public Api Api { get; set; }

        public int ExpectedReplaceCount { get; set; }
    }

    public class Datenbank
    {
        public string SqlCaptureThisUser { get; set; }

        public string SqlCaptureThisPw { get; set; }

        public string DatabasePrefix { get; set; }

        public string DestinationDatabasePath { get; set; }
    }

    public class Ftp
    {
        public string User { get; set; }

        public string Password { get; set; }

        public string Server { get; set; }

        /// <summary>
        /// This is a string, so a port given as a JSON number or as text is kept as text, with no
        /// range check.
        /// </summary>
        public string Port { get; set; }

        public string Schema { get; set; }

        public string RootPath { get; set; }
    }

    public class Admin
    {
        public string FreigabePfad { get; set; }

        public string FreigabeName { get; set; }

        public string FreigabeBeschreibung { get; set; }
    }

    public class FtpPath
    {
        public List<CaptureThisPath> CaptureThisPath { get; set; }

        public PartnerDatenbank PartnerDatenbank { get; set; }

        public Nuance Nuance { get; set; }

        public SevenZip SevenZip { get; set; }

        public CRed CRed { get; set; }
    }

    public class Task
    {
        public List<WindowsTask> WindowsTask { get; set; }
    }

    public class Api
    {
        public string BaseUrl { get; set; }
        public bool UseApi { get; set; }
    }

    public class GeneralPath {
        public List<InstallPath> InstallPath { get; set; }
    }

    public class WindowsTask
    {
        public string Name { get; set; }

        public string DestinationPath { get; set; }
        public string TaskDescription { get; set; }

        /// <summary>
        /// A short holds at most 32767 days, so a larger JSON value makes deserialization throw.
        /// </summary>
        public short DaysInterval { get; set; }

        /// <summary>
        /// This is kept as raw text, and nothing here parses it into a date.
        /// </summary>
        public string StartDateTime { get; set; }
    }

    /// <summary>
    /// This shared base gives every path section one Path string. The subclasses give each JSON
    /// section its own named type, and Nuance adds installer fields.
    /// </summary>
    public class FtpPathItem
    {
        public string Path { get; set; }
    }

    public class CaptureThisPath : FtpPathItem
    {
    }

    public class PartnerDatenbank : FtpPathItem
    {
    }

    public class InstallPath : FtpPathItem
    {
    }

    public class Nuance : FtpPathItem
    {
        public string SetupInstallerName { get; set; }
        public string DownloadPathInstaller { get; set; }

        public string DownloadPathLizenz { get; set; }
    }

    public class SevenZip : FtpPathItem
    {
    }

    public class CRed : FtpPathItem
    {
    }

}
