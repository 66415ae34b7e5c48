using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace valreza.Installer.Tests
{
    /// <summary>
    /// Runs the wizard's windows on one UI thread (needs a display, e.g. Xvfb) and reads the
    /// controls the way a user sees them. Mono's WinForms marshals to the first UI thread of the
    /// process, so every UI test runs on that same thread.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(4))) throw new TimeoutException("UI test did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Pumps the window messages until the condition holds; false after the timeout.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>
        /// Closes the window of that title once it is shown (a modal box blocks the UI thread, so
        /// this watches from another thread).
        /// </summary>
        public static void CloseWhenShown(string title)
        {
            new Thread(() =>
            {
                var watch = Stopwatch.StartNew();
                while (watch.Elapsed.TotalSeconds < 120)
                {
                    Form form = null;
                    try
                    {
                        form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (form != null)
                    {
                        form.BeginInvoke(new Action(form.Close));
                        return;
                    }
                    Thread.Sleep(100);
                }
            }) { IsBackground = true }.Start();
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }
}
