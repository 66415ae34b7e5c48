using System;
using System.Threading;
using System.Windows.Forms;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// Shows an exception to the user in an error message box. It is called from any thread, also
    /// from polling loops, so the box is shown on its own thread, one at a time, and the caller is
    /// never blocked. It never throws.
    /// </summary>
    public static class ExceptionHandler
    {
        private static readonly ILog Log = LogManager.GetLogger("ExceptionHandler");
        private static int _dialogOpen;

        public static void Handle(Exception exception)
        {
            try
            {
                LoggingInstaller.LogError(exception, Log);
                if (Interlocked.CompareExchange(ref _dialogOpen, 1, 0) != 0) return;
                var thread = new Thread(() =>
                {
                    try
                    {
                        MessageBox.Show(exception?.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception e)
                    {
                        LoggingInstaller.LogError(e, Log);
                    }
                    finally
                    {
                        Interlocked.Exchange(ref _dialogOpen, 0);
                    }
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
            catch (Exception e)
            {
                LoggingInstaller.LogError(e, Log);
            }
        }
    }
}
