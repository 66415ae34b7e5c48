/*
 * Creates the scheduled Windows tasks listed in the manifest config under the service account and
 * marks the end of the install for the wizard. CreateWindowsTask shows a loading image and runs
 * CreateTask on a worker thread. CreateTask creates one daily task for each configured entry, sets
 * a success or failure image through Invoke, and then raises CreatedTaskEvent with the
 * InstallFinished step. BindControls can change the install path that every task destination is
 * built from, so it has to run before task creation for that change to count.
 */
using System;
using System.Windows.Forms;
using valreza.Installer.Helper.Manifest;
using System.Drawing;
using System.Threading.Tasks;
using valreza.Installer.Helper;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Logging;
using valreza.Installer.WinForm.Properties;
using valreza.Installer.WindowsTask;
using valreza.Installer.WinForm.Events;
using DevExpress.XtraEditors;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    public class UcWindowsTask : UserControl
    {
        private static readonly ILog Log = LogManager.GetLogger("UcWindowsTask");

        #region Public Properties

        /// <summary>
        /// Settable, unlike in the other steps, because BindControls writes the install path on it.
        /// </summary>
        public Manifest CaptureThisManifest { get; set; }

        #endregion

        #region EventHandler

        public delegate void StartEventHandler(object sender, TabChangeEvent e);

        public event StartEventHandler CreatedTaskEvent;

        #endregion

        #region Public Functions

        public UcWindowsTask(Manifest captureThisManifest)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                InitializeComponent();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }

        public void BindControls()
        {
            try
            {
                // When a debugger is attached, the install path becomes a fixed local folder, and
                // each task destination built later starts from it.
                if (System.Diagnostics.Debugger.IsAttached)
                    CaptureThisManifest.CaptureThisInstallPath =
                        "C:\\tmp\\Version";
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// async void returns to the caller at the await, so callers cannot tell when the tasks are
        /// done; the cursor reset below runs only after CreateTask returns.
        /// </summary>
        public async void CreateWindowsTask()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Set on the UI thread before the work starts; CreateTask later replaces it with the
            // success or failed image.
            PbCreateTask.Image = Resources.loading;
            // CreateTask runs on a thread-pool thread, so the PictureBox updates and the
            // CreatedTaskEvent go back to the UI thread through Invoke.
            await Task.Run(() => CreateTask());
            Cursor.Current = Cursors.Default;
        }

        private void CreateTask()
        {
            try
            {
                // Each entry has its own catch. One failure is logged and shown, the loop goes on,
                // and the event is still raised afterwards. Only an error outside the loop, such
                // as a missing task list, skips the event. The success image follows the loop when
                // no entry failed, also for an empty list.
                var anyTaskFailed = false;
                foreach (GlobalConfig.ConfigObject.WindowsTask task in CaptureThisManifest.Config.Task.WindowsTask)
                {
                    try
                    {
                        WindowsCaptureThisTask windowsTask = new WindowsCaptureThisTask();
                        // The same account is used for every entry; an empty or whitespace name
                        // falls back to SYSTEM, while the password from the manifest is passed
                        // unchanged.
                        string userName = CaptureThisManifest.ServiceUser.Name;

                        if (string.IsNullOrWhiteSpace(userName))
                            userName = "SYSTEM";

                        windowsTask.CreateTaskRunDaily(task.TaskDescription,
                            task.StartDateTime,
                            task.DaysInterval,
                            CaptureThisManifest.CaptureThisInstallPath + "\\" + task.DestinationPath,
                            task.Name,
                            userName,
                            CaptureThisManifest.ServiceUser.Password);

                        // The task has already been created here, so a failure while building this
                        // log text still goes to the catch below and marks the entry as failed.
                        string result = $"{task.Name} | {task.DestinationPath} | {Convert.ToDateTime(DateTime.Today.ToShortDateString() + task.StartDateTime)} ";
                        LoggingInstaller.LogInfo(result, Log);
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.Handle(e);
                        LoggingInstaller.LogError(e, Log);
                        PbCreateTask.Invoke(new Action(() => PbCreateTask.Image = Resources.failed));
                        anyTaskFailed = true;
                    }
                }

                if (!anyTaskFailed)
                    PbCreateTask.Invoke(new Action(() => PbCreateTask.Image = Resources.success));
                // Invoke runs RaiseEvent on the UI thread and blocks the worker until the handlers
                // return.
                Invoke(new Action(RaiseEvent));
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
                PbCreateTask.Invoke(new Action(() => PbCreateTask.Image = Resources.failed));
            }
        }

        protected virtual void OnCreatedTaskEvent(TabChangeEvent e)
        {
            CreatedTaskEvent?.Invoke(this, e);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Reports the install as finished rather than a task step of its own, and is also raised
        /// after entries have failed.
        /// </summary>
        private void RaiseEvent()
        {
            OnCreatedTaskEvent(new TabChangeEvent
            {
                Checked = true,
                Step = EnumStep.InstallFinished
            });
        }

        #endregion

        #region Component Designer generated code

        private Panel PlMain;
        private LabelControl LblHeaderline;
        private Panel PlHeader;
        private PictureBox PbCreateTask;
        private LabelControl LblWindowsTask;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PlMain = new Panel();
            LblWindowsTask = new LabelControl();
            PbCreateTask = new PictureBox();
            LblHeaderline = new LabelControl();
            PlHeader = new Panel();
            PlMain.SuspendLayout();
            PlHeader.SuspendLayout();
            SuspendLayout();
            // 
            // PlMain
            // 
            PlMain.Controls.Add(LblWindowsTask);
            PlMain.Controls.Add(PbCreateTask);
            PlMain.Dock = DockStyle.Fill;
            PlMain.Location = new Point(0, 30);
            PlMain.Name = "PlMain";
            PlMain.Size = new Size(650, 567);
            PlMain.TabIndex = 0;
            // 
            // LblWindowsTask
            // 
            LblWindowsTask.AutoSize = true;
            LblWindowsTask.Location = new Point(202, 231);
            LblWindowsTask.Name = "LblWindowsTask";
            LblWindowsTask.Size = new Size(120, 13);
            LblWindowsTask.TabIndex = 10;
            LblWindowsTask.Text = "Windows Task erstellen";
            // 
            // PbCreateTask
            // 
            PbCreateTask.Location = new Point(328, 228);
            PbCreateTask.Name = "PbCreateTask";
            PbCreateTask.Size = new Size(20, 20);
            PbCreateTask.SizeMode = PictureBoxSizeMode.Zoom;
            PbCreateTask.TabIndex = 9;
            PbCreateTask.TabStop = false;
            // 
            // LblHeaderline
            // 
            LblHeaderline.AutoSize = true;
            LblHeaderline.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblHeaderline.Location = new Point(2, 0);
            LblHeaderline.Margin = new Padding(2, 0, 2, 0);
            LblHeaderline.Name = "LblHeaderline";
            LblHeaderline.Size = new Size(153, 26);
            LblHeaderline.TabIndex = 4;
            LblHeaderline.Text = "Windows Task";
            // 
            // PlHeader
            // 
            PlHeader.Controls.Add(LblHeaderline);
            PlHeader.Dock = DockStyle.Top;
            PlHeader.Location = new Point(0, 0);
            PlHeader.Name = "PlHeader";
            PlHeader.Size = new Size(650, 30);
            PlHeader.TabIndex = 1;
            // 
            // UcWindowsTask
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(PlMain);
            Controls.Add(PlHeader);
            Name = "UcWindowsTask";
            Size = new Size(650, 597);
            PlMain.ResumeLayout(false);
            PlMain.PerformLayout();
            PlHeader.ResumeLayout(false);
            PlHeader.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
