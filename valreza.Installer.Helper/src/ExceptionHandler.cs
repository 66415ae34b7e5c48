using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// Shows an exception to the user in an error box. It is called from any thread, also from
    /// polling loops, so the box is shown on the program's window thread without blocking the
    /// caller, one at a time. Before any window is open the box is a plain message box. It never
    /// throws.
    /// </summary>
    public static class ExceptionHandler
    {
        private static readonly ILog Log = LogManager.GetLogger("ExceptionHandler");
        private static int _boxOpen;

        public static void Handle(Exception exception)
        {
            try
            {
                LoggingInstaller.LogError(exception, Log);
                if (Interlocked.CompareExchange(ref _boxOpen, 1, 0) != 0) return;
                var owner = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed && f.Visible);
                if (owner == null)
                {
                    try
                    {
                        MessageBox.Show(exception?.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Interlocked.Exchange(ref _boxOpen, 0);
                    }
                    return;
                }
                owner.BeginInvoke(new Action(() => ShowErrorBox(owner, exception?.Message)));
            }
            catch (Exception e)
            {
                Interlocked.Exchange(ref _boxOpen, 0);
                LoggingInstaller.LogError(e, Log);
            }
        }

        private static void ShowErrorBox(Form owner, string message)
        {
            var box = new Form
            {
                Text = "Fehler",
                ClientSize = new Size(440, 150),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(340, 110), Size = new Size(80, 28) };
            ok.Click += (s, e) => box.Close();
            box.Controls.Add(new Label { Text = message, Location = new Point(16, 16), Size = new Size(408, 84) });
            box.Controls.Add(ok);
            box.AcceptButton = ok;
            box.FormClosed += (s, e) => Interlocked.Exchange(ref _boxOpen, 0);
            box.Show(owner);
        }
    }
}
