/*
 * Runs and shows the download step of an installer. It fetches each file the manifest lists,
 * either through the API client or over FTP, into a download folder under the application start
 * path, and shows a loading, success or failed image for each entry. StartDownload first resets
 * the per-entry done flags and images. CheckManifestDownload then downloads the entries one after
 * another on pool threads and, back on the UI thread, recomputes each flag through the guard's
 * size check. The flags and _continueDownload are shared between the download methods and that
 * sequence. The combined result is stored in DownloadFinished before DownloadFinishedEvent is
 * raised.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Ftp;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.ProgressGuard.UserControls.UcDownload;
using valreza.Installer.WinForm.Events;
using valreza.Installer.WinForm.Properties;
using System.Drawing;
using valreza.Installer.ApiClient;
using DevExpress.XtraEditors;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    /// <summary>
    /// Holds the manifest, API client and download guard it is given, plus one done flag per entry,
    /// which CheckManifestDownload combines into DownloadFinished.
    /// </summary>
    public class UcDownload : UserControl
    {
        /// <summary>
        /// The guard and API client are stored before anything else, and BindControls must follow
        /// InitializeComponent because it sets Visible on the designer controls. An exception in
        /// any step is handled and logged rather than thrown to the caller, so construction always
        /// returns an instance.
        /// </summary>
        public UcDownload(Manifest captureThisManifest, GuardUcDownload guardUcDownload, ApiClient.ApiClient apiClient)
        {
            try
            {
                this._currentGuardUc = guardUcDownload;
                this._apiClient = apiClient;

                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
                BindControls();
                CreateFolder();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// One named logger that every error, info and debug call in this control writes through.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("UcDownload");

        /// <summary>
        /// Subscribes to FileStatusChanged on the six manifest entries, so that later status
        /// changes reach SetFileStatusToGui with the picture box for that entry. NuancePackages is
        /// not null-checked here. If it is null, the access throws, the exception is only logged,
        /// and the PortableSevenZip handler stays unsubscribed.
        /// </summary>
        private void BindEventhandler()
        {
            try
            {
                CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion
                    .FileStatusChanged += CurrentCaptureThisVersionFileStatusChanged;
                CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase
                    .FileStatusChanged += CurrentPreparedProductDatabaseOnFileStatusChanged;
                CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileStatusChanged +=
                    Installer_OnFileStatusChanged;
                CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileStatusChanged +=
                    CRedistributable_OnFileStatusChanged;
                CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileStatusChanged +=
                    Lizenz_OnFileStatusChanged;
                CaptureThisManifest.InstallerFiles.PortableSevenZip.FileStatusChanged +=
                    PortableSevenZip_OnFileStatusChanged;
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Each handler ignores the event args and reads the entry's current FileStatus, so the
        /// image always reflects the latest status rather than the one that fired.
        /// </summary>
        private void CurrentCaptureThisVersionFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileStatus,
                PbCtDownloadStatus);
        }

        private void CurrentPreparedProductDatabaseOnFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FileStatus,
                PbDatabaseDownloadStatus);
        }

        private void Installer_OnFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileStatus,
                PbNuanceDownloadStatus);
        }

        private void CRedistributable_OnFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileStatus,
                PbCRedDownloadStatus);
        }

        /// <summary>
        /// Writes to PbNuanceDownloadStatus, the same box the Installer handler uses, so the row
        /// shows whichever of the two statuses was raised last.
        /// </summary>
        private void Lizenz_OnFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileStatus,
                PbNuanceDownloadStatus);
        }

        private void PortableSevenZip_OnFileStatusChanged(object sender, EventArgs e)
        {
            SetFileStatusToGui(CaptureThisManifest.InstallerFiles.PortableSevenZip.FileStatus, Pb7zipStatus);
        }


        /// <summary>
        /// Maps a status to one of three images: NOT_FOUND and NOT_VALID show failed, DONE shows
        /// success, FOUND and INIT show loading. Any other value leaves the current image
        /// unchanged. Image is set directly without marshalling, so by WinForms rules the event
        /// must be raised on the thread that owns the control.
        /// </summary>
        private void SetFileStatusToGui(Interfaces.FileStatus currentFileStatus, PictureBox currentPictureBox)
        {
            switch (currentFileStatus)
            {
                case Interfaces.FileStatus.NOT_FOUND:
                case Interfaces.FileStatus.NOT_VALID:
                    currentPictureBox.Image = Resources.failed;
                    break;
                case Interfaces.FileStatus.DONE:
                    currentPictureBox.Image = Resources.success;
                    break;
                case Interfaces.FileStatus.FOUND:
                case Interfaces.FileStatus.INIT:
                    currentPictureBox.Image = Resources.loading;
                    break;
            }
        }


        /// <summary>
        /// Creates a folder named "Download", resolved against the process's current directory. The
        /// name matches the value SetPathManifest later writes into the manifest.
        /// </summary>
        private void CreateFolder()
        {
            try
            {
                var directoryInfo = new DirectoryInfo("Download");
                if (!directoryInfo.Exists)
                {
                    Directory.CreateDirectory("Download");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Shows the OmniPage and C++ rows only when the manifest asks for those downloads. Both
        /// flags stay false when NuancePackages is null, so the rows stay hidden as
        /// InitializeComponent left them.
        /// </summary>
        private void BindControls()
        {
            try
            {
                bool useNuance = false;
                bool useCRedistributable = false;

                // For example, Lizenz.Download = true with CRedistributable.Download = false shows
                // the OmniPage label and image and keeps the C++ row hidden.
                if (CaptureThisManifest.InstallerFiles.NuancePackages != null)
                    useNuance = CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Download;
                if (CaptureThisManifest.InstallerFiles.NuancePackages != null)
                    useCRedistributable = CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.Download;

                LblOmniPage.Visible = useNuance;
                PbNuanceDownloadStatus.Visible = useNuance;
                LblRedistributable.Visible = useCRedistributable;
                PbCRedDownloadStatus.Visible = useCRedistributable;

                CheckExternManifest();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Sets the relative folder name that CheckDownloadFinished, ClearDownloadPath and every
        /// download method combine with Application.StartupPath. It must therefore run before any
        /// of them, as it does in StartDownload.
        /// </summary>
        public void SetPathManifest()
        {
            try
            {
                CaptureThisManifest.DownloadPath = "Download";
                LoggingInstaller.LogDebug("SetPathManifest to " + CaptureThisManifest.DownloadPath, Log);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// For an external manifest, marks all five entries done and shows success on every row;
        /// otherwise it clears the flags. StartDownload reaches this through BindControls, and then
        /// ResetDownloadPb clears the flags and images again.
        /// </summary>
        private void CheckExternManifest()
        {
            try
            {
                var isExtern = CaptureThisManifest.ExternesManifest;
                if (isExtern)
                {
                    Pb7zipStatus.Image = Resources.success;
                    PbCtDownloadStatus.Image = Resources.success;
                    PbDatabaseDownloadStatus.Image = Resources.success;
                    PbNuanceDownloadStatus.Image = Resources.success;
                    PbCRedDownloadStatus.Image = Resources.success;
                }

                _portableSevenZipDone = isExtern;
                _downloadCaptureThisVersionDone = isExtern;
                _downloadPartnerDatenbankDone = isExtern;
                _downloadOmniPageDone = isExtern;
                _downloadCRedistributableDone = isExtern;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }


        /// <summary>
        /// Builds the absolute folder, for example &lt;start path&gt;\Download, and lets the guard
        /// compare the local file against the server size. Returns false when that check throws, so
        /// an error counts as not finished.
        /// </summary>
        private bool CheckDownloadFinished(string fileName, long serverSize)
        {
            try
            {
                var startFolder = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);
                return _currentGuardUc.ValidationDownloadFinished.CheckDownloadFinished(startFolder, fileName, serverSize);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }

            return false;
        }

        /// <summary>
        /// The manifest that supplies every entry's name, path, size and Download switch, plus the
        /// API or FTP configuration. DownloadPath is written into it by SetPathManifest.
        /// </summary>
        public Manifest CaptureThisManifest;

        /// <summary>
        /// The order matters. BindControls sets row visibility, BindEventhandler subscribes to
        /// status changes, SetPathManifest provides the folder that the clear and download steps
        /// need, and ResetDownloadPb re-enables _continueDownload. Being async void, this returns
        /// to the caller at the first await, so callers learn of completion only through
        /// DownloadFinishedEvent.
        /// </summary>
        public async void StartDownload()
        {
            BindControls();
            BindEventhandler();
            SetPathManifest();
            ResetDownloadPb();
            try
            {
                // With a debugger attached, the folder is emptied first. The size checks in the
                // API branches then find no file, and every entry is fetched again.
                if (Debugger.IsAttached)
                {
                    await Task.Run(ClearDownloadPath);
                }

                // Runs on the UI thread; each download is awaited on a pool thread and the status
                // images are set back on the UI thread.
                CheckManifestDownload();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Deletes only the top-level files of the download folder; subfolders and their contents
        /// stay. An exception on one file ends the loop, so the files after it remain.
        /// </summary>
        private void ClearDownloadPath()
        {
            try
            {
                var directoryPath = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);
                if (Directory.Exists(directoryPath))
                {
                    var files = Directory.GetFiles(directoryPath);
                    if (files.Any())
                    {
                        foreach (var file in files)
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// After a run this is true only when all five done flags are true. It is assigned just
        /// before DownloadFinishedEvent, so handlers of that event can read it.
        /// </summary>
        public bool DownloadFinished;

        /// <summary>
        /// Clears every image and flag and sets _continueDownload back to true, so a new run does
        /// not inherit a stop or a success from an earlier one.
        /// </summary>
        private void ResetDownloadPb()
        {
            try
            {
                Pb7zipStatus.Image = null;
                _portableSevenZipDone = false;
                PbCtDownloadStatus.Image = null;
                _downloadCaptureThisVersionDone = false;
                PbDatabaseDownloadStatus.Image = null;
                _downloadPartnerDatenbankDone = false;
                PbNuanceDownloadStatus.Image = null;
                _downloadOmniPageDone = false;
                PbCRedDownloadStatus.Image = null;
                _downloadCRedistributableDone = false;
                _continueDownload = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// The download methods set these flags on pool threads. After each await,
        /// CheckManifestDownload overwrites the flag from the guard check, so the value that counts
        /// is the one set after the await.
        /// </summary>
        private bool _portableSevenZipDone;
        private bool _downloadCaptureThisVersionDone;
        private bool _downloadPartnerDatenbankDone;
        private bool _downloadOmniPageDone;
        private bool _downloadCRedistributableDone;
        /// <summary>
        /// The application and database download methods set this to false when they throw. Each
        /// later entry in CheckManifestDownload checks it before starting.
        /// </summary>
        private bool _continueDownload = true;

        /// <summary>
        /// Runs the entries in a fixed order: application, database, OmniPage, then C++. For each,
        /// it shows loading, runs the download on a pool thread, then recomputes the flag and shows
        /// success or failed. For example, if the application download throws, _continueDownload
        /// becomes false, so the database is skipped and its flag stays false from the reset;
        /// DownloadFinished then ends up false.
        /// </summary>
        private async void CheckManifestDownload()
        {
            try
            {
                // Portable 7-Zip is marked done and shown as success without any download or size
                // check.
                _portableSevenZipDone = true;
                Pb7zipStatus.Image = Resources.success;

                if (_continueDownload)
                {
                    PbCtDownloadStatus.Image = Resources.loading;
                    LoggingInstaller.LogInfo("Start Download Application", Log);
                    // The await resumes on the control's WinForms synchronization context, so the
                    // flag and image assignments that follow run on the UI thread.
                    await Task.Run(() => DownloadCaptureThisVersion());
                    // An entry that is not to be downloaded counts as done, like the optional
                    // packages below.
                    _downloadCaptureThisVersionDone = !CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.Download || CheckDownloadFinished(
                        CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName,
                        CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.Size);
                    PbCtDownloadStatus.Image = _downloadCaptureThisVersionDone ? Resources.success : Resources.failed;
                }

                if (_continueDownload)
                {
                    PbDatabaseDownloadStatus.Image = Resources.loading;
                    LoggingInstaller.LogInfo("Start Download Datenbank", Log);
                    await Task.Run(() => DownloadPartnerDatenbank());
                    _downloadPartnerDatenbankDone = !CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.Download || CheckDownloadFinished(
                        CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FileName,
                        CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.Size);
                    PbDatabaseDownloadStatus.Image =
                        _downloadPartnerDatenbankDone ? Resources.success : Resources.failed;
                }

                // A manifest without the optional package section downloads none of it.
                if (_continueDownload && CaptureThisManifest.InstallerFiles.NuancePackages?.Lizenz.Download == true)
                {
                    PbNuanceDownloadStatus.Image = Resources.loading;
                    LoggingInstaller.LogInfo("Start Download OmniPage", Log);
                    await Task.Run(() => DownloadOmniPageSDK());

                    // Both files are checked on their own so that each size is verified. For
                    // example, if the installer matches but the licence file is short, the result
                    // is false and the shared row shows failed.
                    var installerFinished = CheckDownloadFinished(
                        CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName,
                        CaptureThisManifest.InstallerFiles.NuancePackages.Installer.Size);
                    var lizenzFinished = CheckDownloadFinished(
                        CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName,
                        CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Size);

                    _downloadOmniPageDone = installerFinished & lizenzFinished;
                        
                    PbNuanceDownloadStatus.Image = _downloadOmniPageDone ? Resources.success : Resources.failed;
                }
                else
                {
                    // When the manifest has no package section or does not want the licence, null
                    // or false differs from true, so the entry counts as done. When the licence is
                    // wanted but skipped because _continueDownload is false, the flag becomes
                    // false.
                    _downloadOmniPageDone = CaptureThisManifest.InstallerFiles.NuancePackages?.Lizenz.Download != true;
                }

                if (_continueDownload && CaptureThisManifest.InstallerFiles.NuancePackages?.CRedistributable.Download == true)
                {
                    PbCRedDownloadStatus.Image = Resources.loading;
                    LoggingInstaller.LogInfo("Start Download C++ Redistributable", Log);
                    await Task.Run(() => DownloadCRedistributable());
                    _downloadCRedistributableDone = CheckDownloadFinished(
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileName,
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.Size);
                    PbCRedDownloadStatus.Image =
                        _downloadCRedistributableDone ? Resources.success : Resources.failed;
                }
                else
                {
                    // Same rule as for OmniPage: an entry that is not wanted counts as done, and a
                    // wanted entry that was skipped counts as not done.
                    _downloadCRedistributableDone = CaptureThisManifest.InstallerFiles.NuancePackages?.CRedistributable
                        .Download != true;
                }

                // The event below is raised whatever this result is, so subscribers must read
                // DownloadFinished to learn whether every entry succeeded.
                DownloadFinished = _portableSevenZipDone && _downloadCaptureThisVersionDone &&
                                   _downloadPartnerDatenbankDone && _downloadOmniPageDone &&
                                   _downloadCRedistributableDone;
                RaiseEvent();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        private void DownloadPortableSevenZip()
        {
            try
            {
                _portableSevenZipDone = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
                _continueDownload = false;
            }
        }

        /// <summary>
        /// In API mode, the request is skipped when a local file with exactly the manifest size
        /// already exists. For example, a Size of 1048576 and a local file of 1048576 bytes sends
        /// no request. In FTP mode, the flag is set to true once FtpDownloadFile returns. Either
        /// way, CheckManifestDownload replaces the flag with the guard's check.
        /// </summary>
        private void DownloadCaptureThisVersion()
        {
            try
            {
                if (!CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.Download)
                    return;

                var dPath = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);

                if (CaptureThisManifest.Config.Api.UseApi)
                {
                    var ctFile = new FileInfo(dPath + "\\" +
                                              CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName);
                    if (ctFile.Exists && ctFile.Length.Equals(CaptureThisManifest.InstallerFiles
                                                                  .CurrentCaptureThisVersion.Size))
                    {
                        _downloadCaptureThisVersionDone = true;
                        return;
                    }
                    _downloadCaptureThisVersionDone = _apiClient.DownloadCaptureThis(
                        CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FullName,
                        CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName, dPath);
                }
                else
                {
                    var versionDownloader = new FtpDownloadFiles(CaptureThisManifest.Config.Ftp.User,
                        CaptureThisManifest.Config.Ftp.Password, CaptureThisManifest.Config.Ftp.Server);

                    versionDownloader.FtpDownloadFile(CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FilePath,
                        CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName, dPath);
                
                    versionDownloader.ReportProgress += DownloadVersion_ReportProgress;
                    _downloadCaptureThisVersionDone = true;
                }
                
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
                _continueDownload = false;
            }
        }

        private void DownloadVersion_ReportProgress(object sender, ReportProgressEventArgs e)
        {
        }

        /// <summary>
        /// Follows the same pattern as the application download: skip when Download is false, reuse
        /// a local file of matching size in API mode, or fetch from the entry's FilePath folder
        /// over FTP. A throw stops all later entries through _continueDownload.
        /// </summary>
        private void DownloadPartnerDatenbank()
        {
            try
            {
                if (!CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.Download)
                    return;

                var file = CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FileName;
                var dPath = Path.Combine(Application.StartupPath,
                    CaptureThisManifest.DownloadPath);

                if (CaptureThisManifest.Config.Api.UseApi)
                {
                    var dbFile = new FileInfo(dPath + "\\" +
                                              CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase
                                                  .FileName);
                    if (dbFile.Exists && dbFile.Length.Equals(CaptureThisManifest.InstallerFiles
                                                                  .CurrentPreparedProductDatabase.Size))
                    {
                        _downloadPartnerDatenbankDone = true;
                        return;
                    }
                    _downloadPartnerDatenbankDone = _apiClient.DownloadPartnerDatenbank(
                        CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FullName, file,
                        dPath);
                }
                else
                {
                    var ftpFolderToLookForDatabase = CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FilePath;

                    var databaseDownloader = new FtpDownloadFiles(CaptureThisManifest.Config.Ftp.User,
                        CaptureThisManifest.Config.Ftp.Password, CaptureThisManifest.Config.Ftp.Server);
                    databaseDownloader.FtpDownloadFile(ftpFolderToLookForDatabase, file, dPath);
                    _downloadPartnerDatenbankDone = true;
                }

             
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
                _continueDownload = false;
            }
        }

        /// <summary>
        /// Handles two files, the installer and the licence, and each is reused or downloaded on
        /// its own. The flag is true only when both are present. The caller invokes this only when
        /// NuancePackages is non-null. An exception here is logged but does not clear
        /// _continueDownload, so the C++ entry still runs.
        /// </summary>
        private void DownloadOmniPageSDK()
        {
            try
            {
                if (!CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Download)
                    return;

                var dPath = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);


                if (CaptureThisManifest.Config.Api.UseApi)
                {
                    var installer = new FileInfo(dPath + "\\" +
                                                 CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName);
                    bool installerFileExist;
                    if (installer.Exists && installer.Length.Equals(CaptureThisManifest.InstallerFiles.NuancePackages.Installer.Size))
                    {
                        installerFileExist = true;
                    }
                    else
                    {
                        installerFileExist = _apiClient.DownloadNuance(
                            CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FullName,
                            CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName, dPath);
                    }
                    

                    var lizenz = new FileInfo(dPath + "\\" +
                                              CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName);
                    bool licenceFileExist;
                    if (lizenz.Exists && lizenz.Length.Equals(CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Size))
                    {
                        licenceFileExist = true;
                    }
                    else
                    {
                        licenceFileExist = _apiClient.DownloadNuance(
                            CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FullName,
                            CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName, dPath);
                    }
                    
                    _downloadOmniPageDone = installerFileExist && licenceFileExist;
                }
                else
                {
                    var nuanceInstallerDownloader = new FtpDownloadFiles(CaptureThisManifest.Config.Ftp.User,
                        CaptureThisManifest.Config.Ftp.Password, CaptureThisManifest.Config.Ftp.Server);
                    nuanceInstallerDownloader.FtpDownloadFile(
                        CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FilePath,
                        CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName, dPath);

                    var nuanceLicenzDownloader = new FtpDownloadFiles(CaptureThisManifest.Config.Ftp.User,
                        CaptureThisManifest.Config.Ftp.Password, CaptureThisManifest.Config.Ftp.Server);

                    nuanceLicenzDownloader.FtpDownloadFile(CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FilePath,
                        CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName, dPath);

                    _downloadOmniPageDone = true;
                }

             
            }
            catch (Exception ex)
            {
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Uses the API client's third-party download in API mode and FTP otherwise, with the same
        /// size-based reuse. An exception is handled and logged without touching _continueDownload.
        /// No entry follows this one.
        /// </summary>
        private void DownloadCRedistributable()
        {
            try
            {
                if (!CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.Download)
                    return;

                var dPath = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);

                if (CaptureThisManifest.Config.Api.UseApi)
                {
                    var redistributableFile = new FileInfo(dPath + "\\" +
                                                 CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable
                                                     .FileName);
                    if (redistributableFile.Exists && redistributableFile.Length.Equals(CaptureThisManifest.InstallerFiles
                                                                  .NuancePackages.CRedistributable.Size))
                    {
                        _downloadCRedistributableDone = true;
                        return;
                    }
                    _downloadCRedistributableDone = _apiClient.DownloadThirdParty(
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FullName,
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileName, dPath);
                }
                else
                {
                    var cRedistributableDownloader = new FtpDownloadFiles(CaptureThisManifest.Config.Ftp.User,
                        CaptureThisManifest.Config.Ftp.Password, CaptureThisManifest.Config.Ftp.Server);
                    cRedistributableDownloader.FtpDownloadFile(
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FilePath,
                        CaptureThisManifest.InstallerFiles.NuancePackages.CRedistributable.FileName, dPath);
                    _downloadCRedistributableDone = true;
                }

                
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Raised once at the end of each CheckManifestDownload run that does not throw, carrying
        /// the step and checked state for the tab navigation.
        /// </summary>
        public event StartEventHandler DownloadFinishedEvent;

        public delegate void StartEventHandler(object sender, TabChangeEvent e);


        /// <summary>
        /// The API client given to the constructor; it is used only when the manifest's Api.UseApi
        /// is set.
        /// </summary>
        private readonly ApiClient.ApiClient _apiClient;

        /// <summary>
        /// Supplies ValidationDownloadFinished, which CheckDownloadFinished uses to compare local
        /// files against server sizes.
        /// </summary>
        private readonly GuardUcDownload _currentGuardUc;

        /// <summary>
        /// Uses the null-conditional invoke, so the call does nothing when there are no
        /// subscribers. Derived controls can override this to act before or instead of raising the
        /// event.
        /// </summary>
        protected virtual void OnDownloadFinished(TabChangeEvent e)
        {
            DownloadFinishedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// By default reports the Download step as checked. When the manifest has ExternerDownload
        /// set, it reports the Error step unchecked instead. The result in DownloadFinished is not
        /// part of this event.
        /// </summary>
        private void RaiseEvent()
        {
            var tabEvent = new TabChangeEvent
            {
                Checked = true,
                Step = EnumStep.Download
            };

            if (CaptureThisManifest.ExternerDownload)
            {
                tabEvent.Step = EnumStep.Error;
                tabEvent.Checked = false;
            }

            OnDownloadFinished(tabEvent);
        }

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel PlHeaderline;
        private LabelControl LblHeaderline;
        private Panel PlDownloadStatus;
        private LabelControl LblRedistributable;
        private LabelControl LblOmniPage;
        private LabelControl LblDatabase;
        private PictureBox PbCRedDownloadStatus;
        private PictureBox PbNuanceDownloadStatus;
        private PictureBox PbDatabaseDownloadStatus;
        private PictureBox PbCtDownloadStatus;
        private PictureBox Pb7zipStatus;
        private LabelControl LblSevenZip;
        private LabelControl LblCtDownload;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose and only when one exists,
        /// then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out five rows from top to bottom (7zip, Assistent, SQL-Datenbank, OmniPage, C++),
        /// with the 20-pixel status images at x 335. The OmniPage and C++ rows start hidden until
        /// BindControls shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlHeaderline = new Panel();
            this.LblHeaderline = new LabelControl();
            this.PlDownloadStatus = new Panel();
            this.LblRedistributable = new LabelControl();
            this.LblOmniPage = new LabelControl();
            this.LblDatabase = new LabelControl();
            this.LblCtDownload = new LabelControl();
            this.PbCRedDownloadStatus = new PictureBox();
            this.LblSevenZip = new LabelControl();
            this.PbNuanceDownloadStatus = new PictureBox();
            this.Pb7zipStatus = new PictureBox();
            this.PbDatabaseDownloadStatus = new PictureBox();
            this.PbCtDownloadStatus = new PictureBox();
            this.PlHeaderline.SuspendLayout();
            this.PlDownloadStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbCRedDownloadStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbNuanceDownloadStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pb7zipStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbDatabaseDownloadStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbCtDownloadStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // PlHeaderline
            // 
            this.PlHeaderline.Controls.Add(this.LblHeaderline);
            this.PlHeaderline.Dock = DockStyle.Top;
            this.PlHeaderline.Location = new Point(0, 0);
            this.PlHeaderline.Name = "PlHeaderline";
            this.PlHeaderline.Size = new Size(638, 30);
            this.PlHeaderline.TabIndex = 0;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new Point(2, 0);
            this.LblHeaderline.Margin = new Padding(2, 0, 2, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new Size(97, 26);
            this.LblHeaderline.TabIndex = 5;
            this.LblHeaderline.Text = "Download";
            // 
            // PlDownloadStatus
            // 
            this.PlDownloadStatus.Controls.Add(this.LblRedistributable);
            this.PlDownloadStatus.Controls.Add(this.LblOmniPage);
            this.PlDownloadStatus.Controls.Add(this.LblDatabase);
            this.PlDownloadStatus.Controls.Add(this.LblCtDownload);
            this.PlDownloadStatus.Controls.Add(this.PbCRedDownloadStatus);
            this.PlDownloadStatus.Controls.Add(this.LblSevenZip);
            this.PlDownloadStatus.Controls.Add(this.PbNuanceDownloadStatus);
            this.PlDownloadStatus.Controls.Add(this.Pb7zipStatus);
            this.PlDownloadStatus.Controls.Add(this.PbDatabaseDownloadStatus);
            this.PlDownloadStatus.Controls.Add(this.PbCtDownloadStatus);
            this.PlDownloadStatus.Dock = DockStyle.Fill;
            this.PlDownloadStatus.Location = new Point(0, 30);
            this.PlDownloadStatus.Name = "PlDownloadStatus";
            this.PlDownloadStatus.Size = new Size(638, 542);
            this.PlDownloadStatus.TabIndex = 2;
            // 
            // LblRedistributable
            // 
            this.LblRedistributable.Location = new Point(225, 274);
            this.LblRedistributable.Name = "LblRedistributable";
            this.LblRedistributable.Size = new Size(98, 13);
            this.LblRedistributable.TabIndex = 14;
            this.LblRedistributable.Text = "C++ Redistributable";
            this.LblRedistributable.Visible = false;
            // 
            // LblOmniPage
            // 
            this.LblOmniPage.Location = new Point(228, 249);
            this.LblOmniPage.Name = "LblOmniPage";
            this.LblOmniPage.Size = new Size(95, 13);
            this.LblOmniPage.TabIndex = 13;
            this.LblOmniPage.Text = "OmniPage OCR SDK";
            this.LblOmniPage.Visible = false;
            // 
            // LblDatabase
            // 
            this.LblDatabase.Location = new Point(248, 223);
            this.LblDatabase.Name = "LblDatabase";
            this.LblDatabase.Size = new Size(75, 13);
            this.LblDatabase.TabIndex = 12;
            this.LblDatabase.Text = "SQL-Datenbank";
            // 
            // LblCtDownload
            // 
            this.LblCtDownload.Location = new Point(279, 197);
            this.LblCtDownload.Name = "LblCtDownload";
            this.LblCtDownload.Size = new Size(44, 13);
            this.LblCtDownload.TabIndex = 4;
            this.LblCtDownload.Text = "Assistent";
            // 
            // PbCRedDownloadStatus
            // 
            this.PbCRedDownloadStatus.Location = new Point(335, 274);
            this.PbCRedDownloadStatus.Name = "PbCRedDownloadStatus";
            this.PbCRedDownloadStatus.Size = new Size(20, 20);
            this.PbCRedDownloadStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbCRedDownloadStatus.TabIndex = 11;
            this.PbCRedDownloadStatus.TabStop = false;
            this.PbCRedDownloadStatus.Visible = false;
            // 
            // LblSevenZip
            // 
            this.LblSevenZip.Location = new Point(304, 171);
            this.LblSevenZip.Name = "LblSevenZip";
            this.LblSevenZip.Size = new Size(19, 13);
            this.LblSevenZip.TabIndex = 3;
            this.LblSevenZip.Text = "7zip";
            // 
            // PbNuanceDownloadStatus
            // 
            this.PbNuanceDownloadStatus.Location = new Point(335, 245);
            this.PbNuanceDownloadStatus.Name = "PbNuanceDownloadStatus";
            this.PbNuanceDownloadStatus.Size = new Size(20, 20);
            this.PbNuanceDownloadStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbNuanceDownloadStatus.TabIndex = 10;
            this.PbNuanceDownloadStatus.TabStop = false;
            this.PbNuanceDownloadStatus.Visible = false;
            // 
            // Pb7zipStatus
            // 
            this.Pb7zipStatus.Location = new Point(335, 167);
            this.Pb7zipStatus.Name = "Pb7zipStatus";
            this.Pb7zipStatus.Size = new Size(20, 20);
            this.Pb7zipStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.Pb7zipStatus.TabIndex = 6;
            this.Pb7zipStatus.TabStop = false;
            // 
            // PbDatabaseDownloadStatus
            // 
            this.PbDatabaseDownloadStatus.Location = new Point(335, 219);
            this.PbDatabaseDownloadStatus.Name = "PbDatabaseDownloadStatus";
            this.PbDatabaseDownloadStatus.Size = new Size(20, 20);
            this.PbDatabaseDownloadStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbDatabaseDownloadStatus.TabIndex = 9;
            this.PbDatabaseDownloadStatus.TabStop = false;
            // 
            // PbCtDownloadStatus
            // 
            this.PbCtDownloadStatus.Location = new Point(335, 193);
            this.PbCtDownloadStatus.Name = "PbCtDownloadStatus";
            this.PbCtDownloadStatus.Size = new Size(20, 20);
            this.PbCtDownloadStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbCtDownloadStatus.TabIndex = 7;
            this.PbCtDownloadStatus.TabStop = false;
            // 
            // UcDownload
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PlDownloadStatus);
            this.Controls.Add(this.PlHeaderline);
            this.Name = "UcDownload";
            this.Size = new Size(638, 572);
            this.PlHeaderline.ResumeLayout(false);
            this.PlHeaderline.PerformLayout();
            this.PlDownloadStatus.ResumeLayout(false);
            this.PlDownloadStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbCRedDownloadStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbNuanceDownloadStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pb7zipStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbDatabaseDownloadStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbCtDownloadStatus)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
