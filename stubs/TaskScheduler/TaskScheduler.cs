// Stand-in for the Windows Task Scheduler as the TaskScheduler package wraps it (the served
// package kills the process under Mono). Only the members the installer calls. Task folders are
// directories and each registered task is an XML file under a root folder that the setting
// VALREZA_TASKS_ROOT names (default: valreza-standins/tasks in the temp folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskLogonType
    {
        None = 0,
        Password = 1,
        S4U = 2,
        InteractiveToken = 3
    }

    public enum TaskRunLevel
    {
        LUA = 0,
        Highest = 1
    }

    public enum TaskCreation
    {
        Create = 2,
        Update = 4,
        CreateOrUpdate = 6
    }

    public enum TaskState
    {
        Unknown = 0,
        Disabled = 1,
        Queued = 2,
        Ready = 3,
        Running = 4
    }

    public class TaskService : IDisposable
    {
        public static string Root =>
            Environment.GetEnvironmentVariable("VALREZA_TASKS_ROOT") ??
            Path.Combine(Path.GetTempPath(), "valreza-standins", "tasks");

        public TaskService()
        {
            Directory.CreateDirectory(Root);
        }

        public TaskFolder RootFolder => new TaskFolder(@"\");

        internal static string FullPath(string taskPath) =>
            Path.Combine(Root, taskPath.Trim('\\', '/').Replace('\\', Path.DirectorySeparatorChar));

        /// <summary>
        /// The first registered task of that name, in the root folder or, if asked, in any folder.
        /// </summary>
        public Task FindTask(string name, bool searchAllFolders = true)
        {
            var option = searchAllFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var file = Directory.GetFiles(Root, "*", option).FirstOrDefault(f => Path.GetFileName(f).Equals(name, StringComparison.OrdinalIgnoreCase));
            return file == null ? null : new Task(file);
        }

        public TaskDefinition NewTask() => new TaskDefinition();

        /// <summary>
        /// Null when the folder does not exist.
        /// </summary>
        public TaskFolder GetFolder(string folderName) =>
            Directory.Exists(FullPath(folderName)) ? new TaskFolder(folderName) : null;

        public Task GetTask(string taskPath) => File.Exists(FullPath(taskPath)) ? new Task(FullPath(taskPath)) : null;

        /// <summary>
        /// Nothing is released here, whereas the library's TaskService disconnects from the Task
        /// Scheduler service when disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class Task
    {
        internal Task(string file)
        {
            Name = Path.GetFileName(file);
        }

        public string Name { get; }
        /// <summary>
        /// Always Ready here, whereas the library reports the task's current state, such as
        /// Disabled or Running.
        /// </summary>
        public TaskState State => TaskState.Ready;
    }

    public class TaskFolder
    {
        private readonly string _path;

        internal TaskFolder(string path)
        {
            _path = path;
        }

        public string Name
        {
            get
            {
                var parts = _path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
                return parts.Length == 0 ? @"\" : parts.Last();
            }
        }

        public TaskFolder CreateFolder(string subFolderName, string sddlForm = null, bool exceptionOnExists = true)
        {
            var path = _path.TrimEnd('\\') + @"\" + subFolderName;
            if (Directory.Exists(TaskService.FullPath(path)) && exceptionOnExists)
                throw new IOException($"The folder {path} already exists.");
            // sddlForm is ignored here, whereas the library applies it as the new folder's
            // security descriptor.
            Directory.CreateDirectory(TaskService.FullPath(path));
            return new TaskFolder(path);
        }

        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId,
            string password = null, TaskLogonType logonType = TaskLogonType.S4U)
        {
            var file = TaskService.FullPath(_path.TrimEnd('\\') + @"\" + path);
            if (createType == TaskCreation.Create && File.Exists(file))
                throw new IOException($"The task {path} already exists.");
            // The password argument and definition.Principal.LogonType are ignored, and only
            // userId and logonType reach the XML. The library instead hands the password to the
            // Task Scheduler for Password logons.
            definition.ToXml(userId, logonType).Save(file);
            return new Task(file);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            var file = TaskService.FullPath(_path.TrimEnd('\\') + @"\" + name);
            if (!File.Exists(file))
            {
                if (exceptionOnNotExists) throw new FileNotFoundException($"The task {name} does not exist.");
                return;
            }
            File.Delete(file);
        }
    }

    public class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public List<Trigger> Triggers { get; } = new List<Trigger>();
        public List<Action> Actions { get; } = new List<Action>();

        internal XDocument ToXml(string userId, TaskLogonType logonType) =>
            new XDocument(new XElement("Task",
                new XElement("RegistrationInfo",
                    new XElement("Description", RegistrationInfo.Description),
                    new XElement("Author", RegistrationInfo.Author)),
                new XElement("Principals", new XElement("Principal",
                    new XElement("UserId", userId),
                    new XElement("LogonType", logonType),
                    new XElement("RunLevel", Principal.RunLevel))),
                new XElement("Triggers", Triggers.Select(t => t.ToXml())),
                new XElement("Actions", Actions.Select(a => a.ToXml()))));
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
        public string Author { get; set; }
    }

    public class TaskPrincipal
    {
        public TaskLogonType LogonType { get; set; }
        public TaskRunLevel RunLevel { get; set; }
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }

        internal abstract XElement ToXml();
    }

    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short daysInterval = 1)
        {
            DaysInterval = daysInterval;
        }

        public short DaysInterval { get; set; }

        internal override XElement ToXml() =>
            new XElement("CalendarTrigger",
                new XElement("StartBoundary", StartBoundary.ToString("s", CultureInfo.InvariantCulture)),
                new XElement("ScheduleByDay", new XElement("DaysInterval", DaysInterval)));
    }

    public abstract class Action
    {
        internal abstract XElement ToXml();
    }

    public class ExecAction : Action
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }

        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }

        internal override XElement ToXml() =>
            new XElement("Exec", new XElement("Command", Path), new XElement("Arguments", Arguments), new XElement("WorkingDirectory", WorkingDirectory));
    }
}
