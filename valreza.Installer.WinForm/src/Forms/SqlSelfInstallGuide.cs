using System.Drawing;
using System.Windows.Forms;

namespace valreza.Installer.WinForm.Forms
{
    /// <summary>
    /// Guide for restoring the database by hand on an external SQL Server. LastInstance is the
    /// guide shown last, so that it is shown only once.
    /// </summary>
    public class SqlSelfInstallGuide : Form
    {
        public static SqlSelfInstallGuide LastInstance { get; private set; }

        public SqlSelfInstallGuide()
        {
            // Set in the constructor, so LastInstance is the most recently created guide, whether
            // or not it has been shown or has since been closed.
            LastInstance = this;
            Text = "Datenbank manuell wiederherstellen";
            ClientSize = new Size(560, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // In a modal dialog, a button with DialogResult.OK closes the form and returns OK.
            // AcceptButton makes Enter do the same.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(460, 190), Size = new Size(80, 28) };
            Controls.Add(new Label
            {
                Location = new Point(16, 16),
                Size = new Size(528, 165),
                Font = new Font("Segoe UI", 9.75F),
                Text = "Der SQL-Server ist nicht lokal. Die Datenbank muss dort manuell wiederhergestellt werden:\r\n\r\n" +
                       "1. Kopieren Sie die Sicherung (.bak) aus dem geöffneten Ordner auf den SQL-Server.\r\n" +
                       "2. Stellen Sie die Sicherung dort unter dem Namen der Datenbank (siehe Titel) wieder her.\r\n" +
                       "3. Schließen Sie dieses Fenster mit OK.\r\n\r\n" +
                       "Der Installer wartet danach, bis die Datenbank auf dem Server verfügbar ist."
            });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
