using valreza.Installer.Logging;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Security.Principal;
using System.Threading.Tasks;

namespace valreza.Installer.WindowsTask
{
    /// <summary>
    /// Registers a scheduled job in the VALREZA folder that runs a program every few days at a set
    /// time with highest rights, and deletes jobs by name.
    /// </summary>
    public class WindowsCaptureThisTask
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("WindowsCaptureThisTask");

        public void CreateTaskRunDaily(string description, string startTime, short daysInterval, string destinationPath, string taskName, string userId = null, string password = null)
        {
            if (String.IsNullOrWhiteSpace(taskName))
                throw new ArgumentNullException("taskName");

            //Befreien von Zeichen, die Probleme machen können
            taskName = taskName.Replace(@"\", "-").Replace(@"/", "-").Replace(@"*", "").Replace(@"?", "").Replace(@"'", "").Replace(@"""", "").Replace(@"<", "-").Replace(@">", "-").Replace(@"|", "-").Trim();

            try
            {
                using (var ts = new TaskService())
                {
                    // Searches all folders recursively, so a job with this name anywhere leaves
                    // the existing job unchanged and nothing is registered.
                    var task = ts.FindTask(taskName, true);
                    if (task != null)
                    {
                        LoggingInstaller.LogInfo($@"Task {taskName} existiert bereits.");
                        LoggingInstaller.LogDebug($@"Task state {task.State}");
                        return;
                    }

                    var taskDefinition = ts.NewTask();
                    taskDefinition.RegistrationInfo.Description = description;
                    taskDefinition.RegistrationInfo.Author = WindowsIdentity.GetCurrent().Name;
                    // S4U runs the job without a stored password; the same logon type is passed
                    // again when registering.
                    taskDefinition.Principal.LogonType = TaskLogonType.S4U;

                    // The time text is appended directly to today's short date, so it must carry
                    // its own leading separator, e.g. " 03:00", or the conversion fails.
                    DailyTrigger trigger = new DailyTrigger(1)
                    {
                        StartBoundary = Convert.ToDateTime(DateTime.Today.ToShortDateString() + startTime),
                        DaysInterval = daysInterval
                    };

                    taskDefinition.Triggers.Add(trigger);

                    taskDefinition.Actions.Add(new ExecAction(destinationPath, null, null));

                    // If the folder is missing, it is created under the root and then looked up
                    // again.
                    TaskFolder folder = ts.GetFolder("VALREZA");
                    TaskFolder folderRoot = ts.GetFolder(@"\");
                    if (folder == null)
                    {
                        folderRoot.CreateFolder("VALREZA", null, true);
                        folder = ts.GetFolder("VALREZA");
                    }
                    LoggingInstaller.LogInfo($"Create Task '{taskName}' in Folder '{folder.Name}'");
                    taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
                    folder.RegisterTaskDefinition(taskName, taskDefinition, TaskCreation.Create, userId, password, TaskLogonType.S4U);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and thrown on, so the caller knows the job was not
                // registered.
                LoggingInstaller.LogError(ex, Log);
                throw;
            }
        }

        public void DeleteTask(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                // The lookup and the delete both run against the root folder, so a job inside
                // VALREZA needs its folder in the name to be found.
                if (ts.GetTask(taskName) != null)
                {
                    ts.RootFolder.DeleteTask(taskName, true);
                }
            }
        }

    }
}
