using System.Drawing;
using System.Windows.Forms;
using valreza.Installer.SqlCore;

namespace valreza.Installer.WinForm.Forms
{
    /// <summary>
    /// Shows the details of the last failed SQL Server check.
    /// </summary>
    public class SqlStatusForm : Form
    {
        private readonly TextBox _details = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            Font = new Font("Segoe UI", 9.75F)
        };

        public SqlStatusForm()
        {
            Text = "SQL Fehler Details";
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_details);
        }

        public void SetStatusText(SqlExceptionStatus status)
        {
            // A null status shows a fixed message. Otherwise the fields are joined with CRLF,
            // which the multiline TextBox needs for line breaks. The empty strings add blank lines
            // between the server facts, the title block and the details.
            _details.Text = status == null
                ? "Keine Fehlerinformationen vorhanden."
                : string.Join("\r\n", status.Short, "SQL Exception Number: " + status.Number,
                    "Server vorhanden: " + (status.IsServerPresent ? "Ja" : "Nein"),
                    "Server gestartet: " + (status.IsServerRunning ? "Ja" : "Nein"), "", status.Title, status.Header, "", status.Details);
        }
    }
}
