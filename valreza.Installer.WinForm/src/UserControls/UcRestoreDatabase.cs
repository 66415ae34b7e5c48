/*
 * Runs the database phase of the installation. With an external SQL server, it renames the
 * downloaded backup after the target database, opens its folder and shows a self-install guide. It
 * then polls for up to two hours until the database appears; when the server is local, it restores
 * the backup itself. CreateDatabase then runs the remaining steps one after another on pool
 * threads: SQL login and user, server settings, storage folder, workflow path and profile display
 * name. Each step switches its own picture box from a loading icon to success or failed through
 * Invoke. Finally RestoreDatabaseEvent reports the step to the hosting wizard.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.SqlCore;
using valreza.Installer.WinForm.Events;
using valreza.Installer.WinForm.Properties;
using DevExpress.Utils;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    public partial class UcRestoreDatabase : UserControl
    {
        /// <summary>
        /// Signature of RestoreDatabaseEvent; subscribers receive this control and a TabChangeEvent
        /// describing which step finished.
        /// </summary>
        public delegate void StartEventHandler(object sender, TabChangeEvent e);
        private static readonly ILog Log = LogManager.GetLogger("UcRestoreDatabase");

        /// <summary>
        /// Shared manifest that supplies the database name, install path, SQL login data and
        /// profile name; CreateSqlUser writes back into its SqlData, so changes are visible to
        /// every other holder of this object.
        /// </summary>
        public Manifest CaptureThisManifest { get; }        
        
        /// <summary>
        /// Raised once on the normal end of CreateDatabase, or from CheckSqlData when polling times
        /// out; not raised at all when CheckSqlData fails with an exception.
        /// </summary>
        public event StartEventHandler RestoreDatabaseEvent;
        
        /// <summary>
        /// Gateway for every database and server call in this control; assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly SqlCore.SqlCore _sqlCore;

        /// <summary>
        /// Read from the manifest on each access, so a later change to SqlData.DataBase is picked
        /// up by every following step.
        /// </summary>
        private string DatabaseName => CaptureThisManifest.SqlData.DataBase;
        /// <summary>
        /// Target folder for the database files: the install path combined with the configured
        /// relative destination. If the configured value is an absolute path, Path.Combine returns
        /// that path alone and the install path is ignored.
        /// </summary>
        private string DatabaseInstallationsPath
        {
            get
            {
                return Path.Combine(CaptureThisManifest.CaptureThisInstallPath, CaptureThisManifest.Config.DatenBank.DestinationDatabasePath);
            }
        }
        
        /// <summary>
        /// Recomputed on every access. For install path C:\App and product name "Prod" the raw path
        /// is C:\App\DB&amp;ST\Prod.bak, which CheckAndFixBackupFileName may still adjust before it
        /// is returned.
        /// </summary>
        private string DatabaseRestorePath
        {
            get
            {
                string fileName = CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase.ProductName;
                
                string dbRestorePath = Path.Combine(CaptureThisManifest.CaptureThisInstallPath, "DB&ST", fileName + ".bak");
                // Prüfe und korrigiere den Dateinamen falls nötig
                return valreza.Installer.SqlCore.SqlDatabaseTasks.CheckAndFixBackupFileName(dbRestorePath);
            }
        }

        /// <summary>
        /// Dependencies are stored before InitializeComponent so they exist even if building the
        /// controls throws; such an exception is only logged, leaving the control possibly without
        /// its child controls.
        /// </summary>
        public UcRestoreDatabase(Manifest captureThisManifest, SqlCore.SqlCore inputSqlCore)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                _sqlCore = inputSqlCore;
                InitializeComponent();

            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);                
            }
        }
        
        /// <summary>
        /// async void, so callers cannot await it and learn the outcome only through
        /// RestoreDatabaseEvent; exceptions from any awaited step surface in the catch below.
        /// </summary>
        public async void CreateDatabase()
        {
            try
            {
                // External server: the database is created by the user on that server, so this
                // control only waits for it; otherwise it restores the backup through SqlCore.
                if (CaptureThisManifest.SqlData.ExternalSqlServer)
                {
                    //rename the downloaded backup to the database name and open its folder
                    if (SqlSelfInstallGuide.LastInstance == null)
                    {
                        // The rename, folder opening and guide happen only when
                        // SqlSelfInstallGuide.LastInstance is null; otherwise the code goes
                        // straight to polling.
                        var databaseRestoreDirectory = Path.GetDirectoryName(DatabaseRestorePath);
                        if (Directory.Exists(databaseRestoreDirectory ))
                        {
                            try
                            {                                
                                // The copy is named after the target database, e.g. database
                                // "ProdDb" gives <backup folder>\ProdDb.bak.
                                string destFileName = Path.Combine(databaseRestoreDirectory, DatabaseName + ".bak");
                                // File.Move throws if the destination exists, so an older copy is
                                // deleted first, unless it is the backup itself. A failed rename
                                // is only logged, and the folder is still opened.
                                if (!string.Equals(DatabaseRestorePath, destFileName, StringComparison.OrdinalIgnoreCase))
                                {
                                    if (File.Exists(destFileName))
                                    {
                                        File.Delete(destFileName);
                                    }
                                    File.Move(DatabaseRestorePath, destFileName);
                                }
                            }
                            catch (Exception e)
                            {
                                Log.Error(e);
                            }


                            Process.Start(databaseRestoreDirectory);
                           
                        }
                        // The guide title gets the database name appended, e.g. " (DB: ProdDb)";
                        // the Closed handler subscribed here does nothing.
                        var sqlSelfInstallGuide = new SqlSelfInstallGuide();
                        sqlSelfInstallGuide.Text += " (DB: " + DatabaseName + ")";
                        sqlSelfInstallGuide.Closed += SqlSelfInstallGuide_Closed;
                        // Invoke runs ShowDialog on the UI thread and waits for it, and ShowDialog
                        // is modal, so polling below starts only after the user closes the guide.
                        Invoke(new Action(() => sqlSelfInstallGuide.ShowDialog(this)));
                    }
                    
                    // A false result ends CreateDatabase here: the later steps and RaiseEvent are
                    // skipped, and only a timeout has already raised its own event.
                    LoggingInstaller.LogInfo("CheckSqlData", Log);                    
                    // The polling runs on a pool thread, so the window stays responsive.
                    if (!await Task.Run(() => CheckSqlData())) return;
                }
                else
                {
                    LoggingInstaller.LogInfo("RestoreDatabase", Log);                    
                    // The restore result is not checked; a failed restore shows the failed icon
                    // and the following steps still run.
                    await Task.Run(() => RestoreDatabase());
                }

                // Each step is awaited before the next starts, so they never overlap; their
                // results are ignored and every step runs regardless of earlier failures.
                LoggingInstaller.LogInfo("CreateSqlCtUser", Log);                
                await Task.Run(() => CreateSqlCtUser());

                LoggingInstaller.LogInfo("Set SqlSettings", Log);                
                await Task.Run(() => SetSqlSettings());

                LoggingInstaller.LogInfo("ChangeStoragePath", Log);                
                await Task.Run(() => ChangeStoragePath());
                

                LoggingInstaller.LogInfo("ChangeSqlWorkflowPath", Log);                
                await Task.Run(() => ChangeSqlWorkflowPath());
                

                LoggingInstaller.LogInfo("ChangeSqlProfileDisplayName", Log);                
                await Task.Run(() => ChangeSqlProfileDisplayName());
                

                // Fires the success event even when individual steps showed a failed icon.
                RaiseEvent();
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Empty handler; closing the guide has no effect beyond unblocking the Invoke call that
        /// showed it.
        /// </summary>
        private void SqlSelfInstallGuide_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// True once the database is on the server; on timeout the event carries RaiseFromStep =
        /// SqlConnection and the later steps are left out.
        /// </summary>
        private bool CheckSqlData()
        {
            try
            {
                // Label and icon for this step start hidden in the designer and are only shown on
                // the external-server path.
                LblCheckSqlData.Invoke(new Action(() => LblCheckSqlData.Visible = true));
                PbCheckSqlData.Invoke(new Action(() => PbCheckSqlData.Visible = true));
                PbCheckSqlData.Invoke(new Action(() => PbCheckSqlData.Image = Resources.loading));
                // Blocks the calling pool thread for up to two hours.
                var result = CheckForDBAndWaitUntilIsAvailable();
                if (!result)
                {
                    // On timeout the event still reports Checked = true. It carries RaiseFromStep
                    // = SqlConnection, which tells it apart from success. It is raised on the UI
                    // thread.
                    Invoke(new Action(() => RaiseEventToTabStatus(EnumStep.SqlConnection)));
                }
                return result;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
                // An exception returns false without raising any event, so CreateDatabase stops
                // with only the error logged.
                return false;
            }
        }

        /// <summary>
        /// Polls roughly once per second: it sleeps first, so the earliest check is after one
        /// second. Exceptions from IsAvailable are handled and the loop keeps trying. A database
        /// that appears after five minutes is found after about 300 attempts.
        /// </summary>
        private bool CheckForDBAndWaitUntilIsAvailable()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            
            //2 Hour Timeout for Db restore
            while (sw.Elapsed.TotalMinutes < 120) //new attempt
            {                
                try
                {
                    System.Threading.Thread.Sleep(1000);
                    bool dbAvailable = _sqlCore.SqlDatabaseTasks.IsAvailable(DatabaseName);
                    if (dbAvailable)
                    {
                        sw.Stop();
                        break;
                    }
                }
                catch (Exception e)
                {
                    ExceptionHandler.Handle(e);
                }
            }

            // The stopwatch is stopped only on success, so a still-running watch means the
            // 120-minute limit expired.
            if (sw.IsRunning)
            {
                // Logs the elapsed minutes, which are at least 120 here.
                LoggingInstaller.LogError(string.Format("Timeout beim anlegen der Datenbank nach {0} Minuten", sw.Elapsed.TotalMinutes), Log);
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Like the other label click handlers below, this does nothing unless a debugger is
        /// attached; it then reruns this single step on a pool thread.
        /// </summary>
        private async void LblRestoreDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("Admin LblRestoreDatabase_Click", Log);
                    await Task.Run(() => RestoreDatabase());
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Reruns only the SQL user step, under the same debugger condition.
        /// </summary>
        private async void LblCreateCtSqlUser_Click(object sender, EventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("Admin LblCreateCtSqlUser_Click", Log);
                    await Task.Run(() => CreateSqlCtUser());
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }
        
        /// <summary>
        /// Reruns only the workflow path step, under the same debugger condition.
        /// </summary>
        private async void LblChangeSqlWorkflowPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("Admin LblChangeSqlWorkflowPath_Click", Log);
                    await Task.Run(() => ChangeSqlWorkflowPath());
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }
        
        /// <summary>
        /// Reruns only the storage folder step, under the same debugger condition.
        /// </summary>
        private async void LblChangeStoragePath_Click(object sender, EventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("Admin LblChangeStoragePath_Click", Log);
                    await Task.Run(() => ChangeStoragePath());
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }
        
        /// <summary>
        /// Reruns only the profile display name step, under the same debugger condition.
        /// </summary>
        private async void LblChangeSqlProfileDisplayName_Click(object sender, EventArgs e)
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    LoggingInstaller.LogDebug("Admin LblChangeSqlProfileDisplayName_Click", Log);
                    await Task.Run(() => ChangeSqlProfileDisplayName());
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        private void RestoreDatabase()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The step runs on a pool thread, so the icon is set through Invoke. The loading
                // image stays while Restore runs and is then replaced by the result.
                PbRestoreDatabase.Invoke(new Action(() => PbRestoreDatabase.Image = Resources.loading));
                var restored = Restore();
                PbRestoreDatabase.Invoke(new Action(() => PbRestoreDatabase.Image = restored ? Resources.success : Resources.failed));
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Picks one of three paths from the current database state: no state means a plain
        /// restore; "ONLINE" (any case) asks the user whether to reuse it; any other non-empty
        /// state drops and restores with replace without asking. The two preparatory calls swallow
        /// their own errors, so the restore is attempted even if they fail.
        /// </summary>
        private bool Restore()
        {
            CheckParameterRestoreDatabase();
            CreateDbInstallPath();
            try
            {
                var existingState = _sqlCore.SqlDatabaseTasks.GetDatabaseState(DatabaseName);

                if (string.IsNullOrEmpty(existingState))
                {
                    // Noch keine Datenbank vorhanden - Restore wie bisher
                    return _sqlCore.SqlDatabaseTasks.RestoreDatabase(DatabaseName, DatabaseInstallationsPath,
                                                                     DatabaseRestorePath);
                }

                if (string.Equals(existingState, "ONLINE", StringComparison.OrdinalIgnoreCase))
                {
                    // Eine vollständig intakte Datenbank existiert bereits (z.B. aus einem vorherigen Installationsversuch)
                    // -> diese einfach übernehmen statt zu überschreiben
                    if (AskReuseExistingDatabase())
                    {
                        LoggingInstaller.LogInfo("Vorhandene Datenbank '" + DatabaseName + "' wird wiederverwendet, Wiederherstellung übersprungen.", Log);
                        // Returning true marks the step as success even though nothing was
                        // restored.
                        return true;
                    }

                    LoggingInstaller.LogInfo("Vorhandene Datenbank '" + DatabaseName + "' wird auf Wunsch überschrieben.", Log);
                }
                else
                {
                    LoggingInstaller.LogInfo("Datenbank '" + DatabaseName + "' im Zustand '" + existingState + "' kann nicht wiederverwendet werden - wird verworfen und neu wiederhergestellt.", Log);
                }

                // Vorhandene bzw. nicht intakte Datenbank -> vorher löschen
                _sqlCore.SqlDatabaseTasks.DropDatabase(DatabaseName);
                return _sqlCore.SqlDatabaseTasks.RestoreDatabase(DatabaseName, DatabaseInstallationsPath,
                                                                 DatabaseRestorePath,
                                                                 withReplace: true);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                return false;
            }
        }

        /// <summary>
        /// Runs the message box on the UI thread through a synchronous Invoke and reads the
        /// captured result afterwards. Yes (Button1) is the default, so pressing Enter keeps the
        /// existing data.
        /// </summary>
        private bool AskReuseExistingDatabase()
        {
            DialogResult result = DialogResult.No;
            Invoke(new Action(() =>
            {
                result = MessageBox.Show(this,
                    "Es wurde bereits eine Datenbank '" + DatabaseName + "' gefunden (z.B. aus einem vorherigen Installationsversuch).\r\n\r\n" +
                    "Möchten Sie die vorhandene Datenbank weiterverwenden?\r\n\r\n" +
                    "Ja = vorhandene Datenbank behalten (keine Daten gehen verloren)\r\n" +
                    "Nein = Datenbank überschreiben (ALLE vorhandenen Daten gehen verloren)",
                    "Vorhandene Datenbank gefunden",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }));
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Each check's exception is handled and logged here, so an empty value does not stop
        /// Restore from continuing.
        /// </summary>
        private void CheckParameterRestoreDatabase()
        {
            try
            {
                Checker.StringParameter(DatabaseName);

                Checker.StringParameter(DatabaseInstallationsPath);

                Checker.StringParameter(DatabaseRestorePath);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders of the target path.
        /// </summary>
        private void CreateDbInstallPath()
        {
            try
            {
                DirectoryInfo info = new DirectoryInfo(DatabaseInstallationsPath);
                if (!info.Exists)
                {
                    Directory.CreateDirectory(DatabaseInstallationsPath);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }
        
        /// <summary>
        /// Wraps CreateSqlUser with the icon updates; the loading image stays until the call
        /// returns.
        /// </summary>
        private void CreateSqlCtUser()
        {
            try
            {                
                Cursor.Current = Cursors.WaitCursor;
                PbCreateSqlUser.Invoke(new Action(() => PbCreateSqlUser.Image = Resources.loading));
                var created = CreateSqlUser();
                PbCreateSqlUser.Invoke(new Action(() => PbCreateSqlUser.Image = created ? Resources.success : Resources.failed));
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Returns true only when SqlCore reports success; any exception yields false.
        /// </summary>
        private bool CreateSqlUser()
        {
            try
            {
                // Default mode creates both the server login and the database user.
                SqlCore.SqlCore.CreateUserAndLogin createUserAndLogin =
                    SqlCore.SqlCore.CreateUserAndLogin.Both;

                SqlData sqlData = CaptureThisManifest.SqlData;
                // When the product login is the admin login itself, the login exists already, so
                // only its user is set on the database. The admin password is copied into the
                // shared SqlData, replacing CtLoginPassword for any later reader of the manifest.
                if (String.Equals(sqlData.AdminLoginName, sqlData.CtLoginName, StringComparison.InvariantCultureIgnoreCase))
                {
                    createUserAndLogin = SqlCore.SqlCore.CreateUserAndLogin.SetUserOnDataBaseOnly;
                    sqlData.CtLoginPassword = sqlData.AdminLoginPassword;
                }
                
                return _sqlCore.SqlLoginAndUser.CreateLoginAndUser(
                    sqlData.CtLoginName,
                    sqlData.CtLoginPassword,
                    createUserAndLogin,
                    sqlData.DataBase);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                return false;
            }
        }

        /// <summary>
        /// Renames Workflow1\Storage_Kundenname to Storage_&lt;ProfilName&gt;, or creates the new
        /// folder if the old one is missing; e.g. profile "Acme" gives
        /// &lt;install&gt;\Workflow1\Storage_Acme. Directory.Move throws if the target already
        /// exists, which shows the failed icon.
        /// </summary>
        private void ChangeStoragePath()
        {
            PbChangeStorage.Invoke(new Action(() => PbChangeStorage.Image = Resources.loading));
            try
            {
                Checker.StringParameter(CaptureThisManifest.CaptureThisInstallPath);
                Checker.StringParameter(CaptureThisManifest.ProfilName);

                LoggingInstaller.LogDebug("ChangeStoragePath()", Log);
                string workflowPath = Path.Combine(CaptureThisManifest.CaptureThisInstallPath,"Workflow1");
                LoggingInstaller.LogDebug("workflowPath: " + workflowPath, Log);
                string oldStoragePath = Path.Combine(workflowPath, "Storage_Kundenname");
                LoggingInstaller.LogDebug("oldStoragePath: " + oldStoragePath, Log);
                string newStoragePath = Path.Combine(workflowPath, "Storage_" + CaptureThisManifest.ProfilName);
                LoggingInstaller.LogDebug("newStoragePath: " + newStoragePath, Log);
                if (Directory.Exists(oldStoragePath))
                {
                    Directory.Move(oldStoragePath, newStoragePath);
                }
                else
                {
                    Directory.CreateDirectory(newStoragePath);
                }
                
                PbChangeStorage.Invoke(new Action(() => PbChangeStorage.Image = Resources.success));
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                PbChangeStorage.Invoke(new Action(() => PbChangeStorage.Image = Resources.failed));
            }
        }
        
        /// <summary>
        /// Both server settings are applied even when the first fails, because each result is
        /// stored before they are combined; the result is true only if both succeed.
        /// </summary>
        private bool SetSqlSettings()
        {
            var result = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                PbSqlSettings.Invoke(new Action(() => PbSqlSettings.Image = Resources.loading));
                var remoteAccess = AllowRemoteAccess();
                var authMode = AllowAuthMode();               
                result = remoteAccess && authMode;
                
                PbSqlSettings.Invoke(new Action(() => PbSqlSettings.Image = result ? Resources.success : Resources.failed));
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }

            return result;
        }

        /// <summary>
        /// Any exception from SqlCore is logged and reported as false.
        /// </summary>
        private bool AllowAuthMode()
        {
            bool ret = false;
            try
            {
                ret = _sqlCore.SqlServerSettings.AllowServerAuth();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            
            return ret;
        }

        /// <summary>
        /// Any exception from SqlCore is logged and reported as false.
        /// </summary>
        private bool AllowRemoteAccess()
        {
            bool ret = false;
            try
            {
                ret = _sqlCore.SqlServerSettings.AllowRemoteAccess();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
            
            return ret;
        }
        
        /// <summary>
        /// Writes the storage folder path into the database; it is the same folder
        /// ChangeStoragePath prepares, which is why that step runs first.
        /// </summary>
        private void ChangeSqlWorkflowPath()
        {
            PbChangeSqlWorkflow.Invoke(new Action(() => PbChangeSqlWorkflow.Image = Resources.loading));
            try
            {
                // Built by string concatenation, e.g. C:\App\Workflow1\Storage_Acme for install
                // path C:\App and profile "Acme".
                string workflowPath = CaptureThisManifest.CaptureThisInstallPath + "\\Workflow1\\Storage_" + CaptureThisManifest.ProfilName;
                LoggingInstaller.LogDebug("ChangeSqlWorkflowPath() workflowPath: " + workflowPath, Log);

                var updated = _sqlCore.SqlDatabaseTasks.SetWorkflowPath(workflowPath, CaptureThisManifest.SqlData.DataBase);
                PbChangeSqlWorkflow.Invoke(new Action(() => PbChangeSqlWorkflow.Image = updated ? Resources.success : Resources.failed));
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                PbChangeSqlWorkflow.Invoke(new Action(() => PbChangeSqlWorkflow.Image = Resources.failed));
            }
        }
        
        /// <summary>
        /// Stores the manifest's profile name as the display name in the target database; the icon
        /// shows SqlCore's result.
        /// </summary>
        private void ChangeSqlProfileDisplayName()
        {
            PbChangeSqlProfileName.Invoke(new Action(() => PbChangeSqlProfileName.Image = Resources.loading));
            try
            {
                var updated = _sqlCore.SqlDatabaseTasks.SetProfileDisplayName(CaptureThisManifest.ProfilName, CaptureThisManifest.SqlData.DataBase);
                PbChangeSqlProfileName.Invoke(new Action(() => PbChangeSqlProfileName.Image = updated ? Resources.success : Resources.failed));
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                PbChangeSqlProfileName.Invoke(new Action(() => PbChangeSqlProfileName.Image = Resources.failed));
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers; derived classes can override it to intercept
        /// the event.
        /// </summary>
        protected virtual void OnRestoreDatabaseEvent(TabChangeEvent e)
        {
            RestoreDatabaseEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Success event: Checked = true and Step = CheckSqlData, with RaiseFromStep left at its
        /// default.
        /// </summary>
        private void RaiseEvent()
        {
            try
            {
                OnRestoreDatabaseEvent(
                    new TabChangeEvent {Checked = true, Step = EnumStep.CheckSqlData});
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }
        
        /// <summary>
        /// Same Checked and Step values as the success event; only RaiseFromStep carries the step
        /// that caused it.
        /// </summary>
        private void RaiseEventToTabStatus(EnumStep step)
        {
            try
            {
                OnRestoreDatabaseEvent(new TabChangeEvent
                {
                    Checked = true, Step = EnumStep.CheckSqlData, RaiseFromStep = step
                });
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }
    }
}
