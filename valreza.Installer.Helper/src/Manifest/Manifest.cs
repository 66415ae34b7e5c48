using System.Text.RegularExpressions;
using valreza.Installer.Api.Stammdaten;
using valreza.Installer.GlobalConfig.ConfigObject;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Services;

namespace valreza.Installer.Helper.Manifest
{
    /// <summary>
    /// Everything the wizard decides on its way: the chosen files, the target, the SQL data and the
    /// config. It is exported as CaptureThisManifest.json for an installation on another computer.
    /// </summary>
    public class Manifest
    {
        public InstallerConfig Config { get; set; }
        public InstallerFiles InstallerFiles { get; } = new InstallerFiles();
        public SqlData SqlData { get; set; }
        public ServiceUser ServiceUser { get; set; } = new ServiceUser();
        public string CaptureThisInstallPath { get; set; }
        public string CaptureThisStoragePath { get; set; }
        public string DownloadPath { get; set; }
        public string NameOfAssistant { get; set; }

        /// <summary>
        /// The assistant's name with only [A-Za-z0-9_] kept, because it becomes part of the
        /// database name and of a folder name.
        /// </summary>
        public string ProfilName => Regex.Replace(NameOfAssistant ?? "", "[^A-Za-z0-9_]", "");

        public string SelectedProduct { get; set; }
        public bool ExternesManifest { get; set; }
        public bool ExternerDownload { get; set; }
        public EnumStep CurrentStep { get; set; }
    }
}
