/*
 * Runs the installer step that unpacks downloaded archives into the install folder and reports
 * each part's result as an icon. StartExtract clears the icons and done flags, makes sure the
 * install folder exists, then starts CheckManifestExtract. CheckManifestExtract runs each worker
 * on a pool thread in a fixed order: the application RAR, the prepared database ZIP, config
 * parameter replacement, and then a third package only when the manifest's license entry is
 * present and marked for download. Each worker catches and logs its own exceptions, so a failed
 * part does not stop the later ones. A worker sets its done flag only if it reaches its end, and
 * the UI reads that flag after the await to choose the success or failed icon. After the last
 * part, ExtractFinishedEvent is raised whatever the results were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.AF.Common.Tools;
using valreza.AF.Presentation.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.ConfigReplace;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.WinForm.Events;
using valreza.Installer.WinForm.Properties;
using DevExpress.XtraEditors;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    /// <summary>
    /// A wizard page. Callers construct it with a manifest, may call BindControls to set what is
    /// visible, then call StartExtract and listen for ExtractFinishedEvent.
    /// </summary>
    public class UcExtract : UserControl
    {
        #region Private Member

        /// <summary>
        /// The source of every path, file name and config value used by the workers. It is set once
        /// in the constructor and read on pool threads.
        /// </summary>
        public Manifest CaptureThisManifest;


        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        /// <summary>
        /// Raised once per CheckManifestExtract run, after its final step, with Checked true and
        /// Step Extract, even when some parts failed.
        /// </summary>
        public event StartEventHandler ExtractFinishedEvent;
        /// <summary>
        /// Done flags. Each is written on a pool thread by its worker and read after the matching
        /// await. They are cleared at the start of each run.
        /// </summary>
        private bool _extractCaptureThisVersionDone;
        private bool _extractNuanceDone;
        private bool _extractPartnerDatenbankDone;

        #endregion

        /// <summary>
        /// The manifest is stored before the designer code runs. Exceptions are handled and logged
        /// here, not thrown to the caller.
        /// </summary>
        public UcExtract(Manifest captureThisManifest)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                LoggingInstaller.LogError(ex, Log);
            }
        }

        /// <summary>
        /// Shows the third package's label and icon only when the license entry is non-null and its
        /// Download is true. A null entry leaves both hidden. This uses the same condition as
        /// CheckManifestExtract.
        /// </summary>
        public void BindControls()
        {
            try
            {
                var mandantLizenz = false;
                if (CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz != null)
                    mandantLizenz = CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Download;


                // Marshals to the UI thread when called from another thread, because the
                // visibility of WinForms controls must be set on their owning thread.
                if (InvokeRequired)
                    Invoke((Action) (() => {
                        LblExtractOmniPage.Visible = mandantLizenz;
                        PbExtractOmniPageSDK.Visible = mandantLizenz;
                    }));
                else
                {
                    LblExtractOmniPage.Visible = mandantLizenz;
                    PbExtractOmniPageSDK.Visible = mandantLizenz;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }


        #region Erweiterung

        private static readonly ILog Log = LogManager.GetLogger("UcDownload");

        public bool ExtractFinished;

        /// <summary>
        /// The order matters: the flags are reset and the folder is created before any archive is
        /// extracted into it.
        /// </summary>
        public void StartExtract()
        {
            Cursor.Current = Cursors.WaitCursor;
            ResetExtractPb();
            CreateFolder();
            CheckManifestExtract();
            ExtractFinished = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Creates the install folder only when it is missing. CreateDirectory also creates any
        /// missing parent folders.
        /// </summary>
        private void CreateFolder()
        {
            try
            {
                Checker.StringParameter(CaptureThisManifest.CaptureThisInstallPath);

                var di = new DirectoryInfo(CaptureThisManifest.CaptureThisInstallPath);
                if (di.Exists)
                    return;
                LoggingInstaller.LogInfo("Pfad existiert nicht: " + CaptureThisManifest.CaptureThisInstallPath, Log);
                Directory.CreateDirectory(CaptureThisManifest.CaptureThisInstallPath);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Clears the icons and the done flags of a previous run.
        /// </summary>
        private void ResetExtractPb()
        {
            try
            {
                PbExtractAssistantProduct.Image = null;
                PbExtractPreparedDatabase.Image = null;
                PbExtractOmniPageSDK.Image = null;
                _extractCaptureThisVersionDone = false;
                _extractPartnerDatenbankDone = false;
                _extractNuanceDone = false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Each await resumes here before the icon is set, so the icon reflects the flag that the
        /// worker just wrote.
        /// </summary>
        private async void CheckManifestExtract()
        {
            PbExtractAssistantProduct.Image = Resources.loading;
            await Task.Run(() => ExtractAssistantVersion());
            PbExtractAssistantProduct.Image = _extractCaptureThisVersionDone ? Resources.success : Resources.failed;

            PbExtractPreparedDatabase.Image = Resources.loading;
            await Task.Run(() => ExtractPreparedDatabase());
            PbExtractPreparedDatabase.Image = _extractPartnerDatenbankDone ? Resources.success : Resources.failed;

            // Runs after both extractions, so the replacer gets an install path that is already
            // filled.
            await Task.Run(StartReplace);

            // When the license entry is null or not downloaded, this part is skipped and its icon
            // stays cleared.
            if (CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz != null && CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.Download)
            {
                PbExtractOmniPageSDK.Image = Resources.loading;
                await Task.Run(() => ExtractOmniPageSDK());
                PbExtractOmniPageSDK.Image = _extractNuanceDone ? Resources.success : Resources.failed;
            }
            // Raised whatever the flags are, so subscribers must not treat Checked as a success
            // signal.
            RaiseEvent();
        }

        private void ExtractAssistantVersion()
        {
            try
            {
                LoggingInstaller.LogInfo("ExtractAssistantVersion", Log);

                // Path.Combine joins the startup folder and the download folder. For example,
                // "C:\App" and "Downloads" give "C:\App\Downloads", where the archive is read
                // from.
                var downloadDir = Path.Combine(Application.StartupPath, CaptureThisManifest.DownloadPath);
                Extractor.ExtractFile(downloadDir, CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName,
                    CaptureThisManifest.CaptureThisInstallPath, EnumExtension.Rar, downloadDir);

                // The archive is removed once its contents are in place (see DeleteFile for when
                // this is skipped).
                DeleteFile(Path.Combine(downloadDir,
                    CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion.FileName));

                // The shortcut target and the network share both point to the Client subfolder of
                // the install path.
                var clientDir = Path.Combine(CaptureThisManifest.CaptureThisInstallPath, "Client");

                // A failure in this block shows a message but still lets the share step run and
                // the done flag be set.
                try
                {
                    var exeName = "LearningTool.exe";
                    const string logArgs = null;
                    var clsExe = new ClsExe(clientDir, exeName, logArgs);
                    var assistentpath = clsExe.GetFullExePath();
                    LoggingInstaller.LogInfo(assistentpath, Log);

                    // An empty or whitespace desktop path falls back to the public desktop folder.
                    var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (string.IsNullOrWhiteSpace(desktopPath))
                        desktopPath = @"C:\Users\Public\Desktop\";

                    var filename = CaptureThisManifest.NameOfAssistant;
                    var prefix = "VALREZA";
                    // This is a case-sensitive prefix check. For example, "Tool" becomes "VALREZA
                    // Tool", and "VALREZA Tool" stays as it is.
                    if (!filename.StartsWith(prefix))
                        filename = prefix + " " + filename;

                    clsExe.CreateUrlShortcut(filename, desktopPath, assistentpath);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.Handle(ex);
                    LoggingInstaller.LogError(ex, Log);
                    MessageBoxAdapter.Show("Verknüpfung konnte nicht erstellt werden", "Verknüpfung erstellen",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);
                }

                // A sharing failure is only logged. No dialog is shown and the part still counts
                // as done.
                try
                {
                    NetworkShareAssistant.ShareFolder(clientDir, CaptureThisManifest.Config.Admin.FreigabeName,
                        CaptureThisManifest.Config.Admin.FreigabeBeschreibung);
                }
                catch (Exception ex)
                {
                    LoggingInstaller.LogError(ex, Log);
                }

                // Reached only if the extraction did not throw. Errors from the shortcut and the
                // share are handled above, and DeleteFile handles its own errors.
                _extractCaptureThisVersionDone = true;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        private void ExtractPreparedDatabase()
        {
            try
            {
                var filepath = CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FileName;
                var preparedPath = Application.StartupPath + "\\" + CaptureThisManifest.DownloadPath;
                // The database goes into a DB&ST subfolder. For example, install path "D:\App"
                // gives "D:\App\DB&ST".
                var targetPath = CaptureThisManifest.CaptureThisInstallPath + "\\DB&ST";
                Extractor.ExtractFile(preparedPath, filepath, targetPath, EnumExtension.Zip, null);
                DeleteFile(Application.StartupPath + "\\" + CaptureThisManifest.DownloadPath + "\\" +
                           CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.FileName);
                _extractPartnerDatenbankDone = true;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Extracts two RARs from the download folder: the installer into a subfolder of the
        /// download folder, and the license into a subfolder of the install path. If the first
        /// extraction throws, the second is not attempted and the flag stays false.
        /// </summary>
        private void ExtractOmniPageSDK()
        {
            try
            {
                var extractTargetDir = Application.StartupPath + "\\" + CaptureThisManifest.DownloadPath;
                Extractor.ExtractFile(extractTargetDir,
                    CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName,
                    extractTargetDir + "\\" + CaptureThisManifest.Config.FtpPath.Nuance.DownloadPathInstaller,
                    EnumExtension.Rar, extractTargetDir);
                DeleteFile(extractTargetDir + "\\" + CaptureThisManifest.InstallerFiles.NuancePackages.Installer.FileName);


                Extractor.ExtractFile(extractTargetDir,
                    CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName,
                    CaptureThisManifest.CaptureThisInstallPath + "\\" +
                    CaptureThisManifest.Config.FtpPath.Nuance.DownloadPathLizenz,
                    EnumExtension.Rar, extractTargetDir);
                DeleteFile(extractTargetDir + "\\" + CaptureThisManifest.InstallerFiles.NuancePackages.Lizenz.FileName);

                _extractNuanceDone = true;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// A missing file is ignored. On a developer PC the deletion is only logged. Any error is
        /// handled and logged, not thrown.
        /// </summary>
        private void DeleteFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                    if (DebugTools.IsDeveloperPC())
                    {
                        Log.Info("Skip Deletion of " + filePath + " on DevelopmentPC");
                    }
                    else
                    {
                        var file = new FileInfo(filePath);
                        file.Delete();
                        Log.Info("Deleted " + filePath);
                    }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        private void StartReplace()
        {
            // StartReplace runs on a pool thread, so the label and icons are changed through
            // Invoke.
            PbReplaceStatus.Invoke(new Action(() => PbReplaceStatus.Image = Resources.loading));

            // ConfigReplace gets the install path, profile name, SQL instance, login data, the
            // local machine name and the expected replacement count from the config.
            try
            {
                var replacer = new ConfigReplace(CaptureThisManifest.CaptureThisInstallPath,
                    CaptureThisManifest.ProfilName, CaptureThisManifest.SqlData.ServerInstanceName,
                    CaptureThisManifest.SqlData.CtLoginName, CaptureThisManifest.SqlData.CtLoginPassword,
                    System.Environment.MachineName, CaptureThisManifest.Config.ExpectedReplaceCount);

                // When Run returns false, ErrorInfo is shown in the hidden error label and the
                // icon turns to failed.
                if (!replacer.Run())
                {
                    LblConfigReplaceError.Invoke(new Action(() => LblConfigReplaceError.Visible = true));
                    LblConfigReplaceError.Invoke(new Action(() => LblConfigReplaceError.Text = replacer.ErrorInfo));
                    PbReplaceStatus.Invoke(new Action(() =>
                        PbReplaceStatus.Image = Resources.failed));
                    // Blocks this pool thread for three seconds, which delays the next part and
                    // the finished event by that much.
                    Thread.Sleep(3000);
                }
                else
                {
                    PbReplaceStatus.Invoke(new Action(() => PbReplaceStatus.Image = Resources.success));
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }


        /// <summary>
        /// Protected and virtual so subclasses can change how the event is raised. With no
        /// subscribers, the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnExtractFinished(TabChangeEvent e)
        {
            ExtractFinishedEvent?.Invoke(this, e);
        }

        private void RaiseEvent()
        {
            OnExtractFinished(new TabChangeEvent {Checked = true, Step = EnumStep.Extract});
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private Panel PlHeader;
        private LabelControl LblSubHeaderline;
        private Panel PlDownloadStatus;
        private LabelControl LblExtractOmniPage;
        private LabelControl LblExtractPartnerDatenbank;
        private PictureBox PbExtractOmniPageSDK;
        private PictureBox PbExtractPreparedDatabase;
        private PictureBox PbExtractAssistantProduct;
        private LabelControl LblExtractCaptureThis;
        private PictureBox PbReplaceStatus;
        private LabelControl LblReplaceConfig;
        private LabelControl LblConfigReplaceError;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The third package's label and icon and the replace error label start
        /// hidden, and code later shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlHeader = new Panel();
            this.LblSubHeaderline = new LabelControl();
            this.PlDownloadStatus = new Panel();
            this.LblConfigReplaceError = new LabelControl();
            this.PbReplaceStatus = new PictureBox();
            this.LblReplaceConfig = new LabelControl();
            this.LblExtractCaptureThis = new LabelControl();
            this.LblExtractOmniPage = new LabelControl();
            this.PbExtractAssistantProduct = new PictureBox();
            this.LblExtractPartnerDatenbank = new LabelControl();
            this.PbExtractPreparedDatabase = new PictureBox();
            this.PbExtractOmniPageSDK = new PictureBox();
            this.PlHeader.SuspendLayout();
            this.PlDownloadStatus.SuspendLayout();
            ((ISupportInitialize) this.PbReplaceStatus).BeginInit();
            ((ISupportInitialize) this.PbExtractAssistantProduct).BeginInit();
            ((ISupportInitialize) this.PbExtractPreparedDatabase).BeginInit();
            ((ISupportInitialize) this.PbExtractOmniPageSDK).BeginInit();
            this.SuspendLayout();
            // 
            // PlHeader
            // 
            this.PlHeader.Controls.Add(this.LblSubHeaderline);
            this.PlHeader.Dock = DockStyle.Top;
            this.PlHeader.Location = new Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new Size(638, 30);
            this.PlHeader.TabIndex = 0;
            // 
            // LblSubHeaderline
            // 
            this.LblSubHeaderline.Appearance.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.LblSubHeaderline.Appearance.Options.UseFont = true;
            this.LblSubHeaderline.Location = new Point(2, 0);
            this.LblSubHeaderline.Margin = new Padding(2, 0, 2, 0);
            this.LblSubHeaderline.Name = "LblSubHeaderline";
            this.LblSubHeaderline.Size = new Size(103, 26);
            this.LblSubHeaderline.TabIndex = 7;
            this.LblSubHeaderline.Text = "Entpacken";
            // 
            // PlDownloadStatus
            // 
            this.PlDownloadStatus.Controls.Add(this.LblConfigReplaceError);
            this.PlDownloadStatus.Controls.Add(this.PbReplaceStatus);
            this.PlDownloadStatus.Controls.Add(this.LblReplaceConfig);
            this.PlDownloadStatus.Controls.Add(this.LblExtractCaptureThis);
            this.PlDownloadStatus.Controls.Add(this.LblExtractOmniPage);
            this.PlDownloadStatus.Controls.Add(this.PbExtractAssistantProduct);
            this.PlDownloadStatus.Controls.Add(this.LblExtractPartnerDatenbank);
            this.PlDownloadStatus.Controls.Add(this.PbExtractPreparedDatabase);
            this.PlDownloadStatus.Controls.Add(this.PbExtractOmniPageSDK);
            this.PlDownloadStatus.Dock = DockStyle.Fill;
            this.PlDownloadStatus.Location = new Point(0, 30);
            this.PlDownloadStatus.Name = "PlDownloadStatus";
            this.PlDownloadStatus.Size = new Size(638, 542);
            this.PlDownloadStatus.TabIndex = 7;
            // 
            // LblConfigReplaceError
            // 
            this.LblConfigReplaceError.Location = new Point(361, 223);
            this.LblConfigReplaceError.Name = "LblConfigReplaceError";
            this.LblConfigReplaceError.Size = new Size(18, 13);
            this.LblConfigReplaceError.TabIndex = 22;
            this.LblConfigReplaceError.Text = "leer";
            this.LblConfigReplaceError.Visible = false;
            // 
            // PbReplaceStatus
            // 
            this.PbReplaceStatus.Location = new Point(335, 219);
            this.PbReplaceStatus.Name = "PbReplaceStatus";
            this.PbReplaceStatus.Size = new Size(20, 20);
            this.PbReplaceStatus.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbReplaceStatus.TabIndex = 20;
            this.PbReplaceStatus.TabStop = false;
            // 
            // LblReplaceConfig
            // 
            this.LblReplaceConfig.Location = new Point(199, 223);
            this.LblReplaceConfig.Name = "LblReplaceConfig";
            this.LblReplaceConfig.Size = new Size(130, 13);
            this.LblReplaceConfig.TabIndex = 21;
            this.LblReplaceConfig.Text = "Config-Parameter ersetzen";
            // 
            // LblExtractCaptureThis
            // 
            this.LblExtractCaptureThis.Location = new Point(285, 171);
            this.LblExtractCaptureThis.Name = "LblExtractCaptureThis";
            this.LblExtractCaptureThis.Size = new Size(44, 13);
            this.LblExtractCaptureThis.TabIndex = 5;
            this.LblExtractCaptureThis.Text = "Assistent";
            // 
            // LblExtractOmniPage
            // 
            this.LblExtractOmniPage.Location = new Point(234, 249);
            this.LblExtractOmniPage.Name = "LblExtractOmniPage";
            this.LblExtractOmniPage.Size = new Size(95, 13);
            this.LblExtractOmniPage.TabIndex = 13;
            this.LblExtractOmniPage.Text = "OmniPage OCR SDK";
            this.LblExtractOmniPage.Visible = false;
            // 
            // PbExtractAssistantProduct
            // 
            this.PbExtractAssistantProduct.Location = new Point(335, 167);
            this.PbExtractAssistantProduct.Name = "PbExtractAssistantProduct";
            this.PbExtractAssistantProduct.Size = new Size(20, 20);
            this.PbExtractAssistantProduct.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbExtractAssistantProduct.TabIndex = 8;
            this.PbExtractAssistantProduct.TabStop = false;
            // 
            // LblExtractPartnerDatenbank
            // 
            this.LblExtractPartnerDatenbank.Location = new Point(277, 197);
            this.LblExtractPartnerDatenbank.Name = "LblExtractPartnerDatenbank";
            this.LblExtractPartnerDatenbank.Size = new Size(52, 13);
            this.LblExtractPartnerDatenbank.TabIndex = 12;
            this.LblExtractPartnerDatenbank.Text = "Datenbank";
            // 
            // PbExtractPreparedDatabase
            // 
            this.PbExtractPreparedDatabase.Location = new Point(335, 193);
            this.PbExtractPreparedDatabase.Name = "PbExtractPreparedDatabase";
            this.PbExtractPreparedDatabase.Size = new Size(20, 20);
            this.PbExtractPreparedDatabase.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbExtractPreparedDatabase.TabIndex = 9;
            this.PbExtractPreparedDatabase.TabStop = false;
            // 
            // PbExtractOmniPageSDK
            // 
            this.PbExtractOmniPageSDK.Location = new Point(335, 245);
            this.PbExtractOmniPageSDK.Name = "PbExtractOmniPageSDK";
            this.PbExtractOmniPageSDK.Size = new Size(20, 20);
            this.PbExtractOmniPageSDK.SizeMode = PictureBoxSizeMode.Zoom;
            this.PbExtractOmniPageSDK.TabIndex = 10;
            this.PbExtractOmniPageSDK.TabStop = false;
            this.PbExtractOmniPageSDK.Visible = false;
            // 
            // UcExtract
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PlDownloadStatus);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcExtract";
            this.Size = new Size(638, 572);
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.PlDownloadStatus.ResumeLayout(false);
            this.PlDownloadStatus.PerformLayout();
            ((ISupportInitialize) this.PbReplaceStatus).EndInit();
            ((ISupportInitialize) this.PbExtractAssistantProduct).EndInit();
            ((ISupportInitialize) this.PbExtractPreparedDatabase).EndInit();
            ((ISupportInitialize) this.PbExtractOmniPageSDK).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
