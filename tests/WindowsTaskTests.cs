/*
 * Checks that WindowsCaptureThisTask writes a daily task as task-scheduler XML below the folder
 * given by VALREZA_TASKS_ROOT. It also checks that the task name is cleaned for use as a file
 * name, that an existing task is kept, and that a task is deleted by name.
 */
using System;
using System.IO;
using System.Xml.Linq;
using valreza.Installer.WindowsTask;
using Xunit;

namespace valreza.Installer.Tests
{
    public class WindowsTaskTests
    {
        [Fact]
        public void CreateTaskRunDailyRegistersOnceInTheValrezaFolder()
        {
            using (var dir = new TempWorkingDirectory())
            {
                // The variable redirects the task files into the temporary directory; the finally
                // block clears it again.
                Environment.SetEnvironmentVariable("VALREZA_TASKS_ROOT", Path.Combine(dir.Path, "tasks"));
                try
                {
                    var tasks = new WindowsCaptureThisTask();
                    // The leading space in ' 03:00' and the characters / * ? in the name must be
                    // handled: the file comes out as VALREZA Up-dater, and the start boundary is
                    // today at 03:00 in sortable ISO form.
                    tasks.CreateTaskRunDaily("Nightly update", " 03:00", 2, "/tmp/valreza/Server/CaptureThis.Updater.exe", "VALREZA Up/da*te?r", "SYSTEM");
                    var file = Path.Combine(dir.Path, "tasks", "VALREZA", "VALREZA Up-dater");
                    var task = XDocument.Load(file).Root;
                    Assert.Equal("/tmp/valreza/Server/CaptureThis.Updater.exe", task.Element("Actions").Element("Exec").Element("Command").Value);
                    Assert.Equal(DateTime.Today.AddHours(3).ToString("s"), task.Element("Triggers").Element("CalendarTrigger").Element("StartBoundary").Value);
                    Assert.Equal("2", task.Element("Triggers").Element("CalendarTrigger").Element("ScheduleByDay").Element("DaysInterval").Value);
                    // The task runs with RunLevel Highest under the user id passed as the last
                    // argument.
                    Assert.Equal("Highest", task.Element("Principals").Element("Principal").Element("RunLevel").Value);
                    Assert.Equal("SYSTEM", task.Element("Principals").Element("Principal").Element("UserId").Value);

                    // A second call with the same name leaves the first task as it was: the
                    // command still points at the first executable.
                    tasks.CreateTaskRunDaily("other", " 05:00", 1, "/other.exe", "VALREZA Up/da*te?r", "SYSTEM");
                    Assert.Equal("/tmp/valreza/Server/CaptureThis.Updater.exe", XDocument.Load(file).Root.Element("Actions").Element("Exec").Element("Command").Value);

                    tasks.CreateTaskRunDaily("root", " 05:00", 1, "/root.exe", "Second", "SYSTEM");
                    // Moving Second out of the VALREZA folder into the root checks that DeleteTask
                    // also finds and removes a task file stored there.
                    File.Move(Path.Combine(dir.Path, "tasks", "VALREZA", "Second"), Path.Combine(dir.Path, "tasks", "Second"));
                    tasks.DeleteTask("Second");
                    Assert.False(File.Exists(Path.Combine(dir.Path, "tasks", "Second")));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VALREZA_TASKS_ROOT", null);
                }
            }
        }
    }
}
