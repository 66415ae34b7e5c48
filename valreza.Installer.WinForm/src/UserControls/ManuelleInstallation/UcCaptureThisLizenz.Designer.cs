using System.ComponentModel;
using System.Windows.Forms;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    partial class UcCaptureThisLizenz
    {
        private Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private Panel PlMain;
        private DevExpress.XtraEditors.LabelControl LblInformation;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMain = new System.Windows.Forms.Panel();
            this.LblInformation = new DevExpress.XtraEditors.LabelControl();
            this.PlHeader.SuspendLayout();
            this.PlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlHeader
            // 
            this.PlHeader.Controls.Add(this.LblHeaderline);
            this.PlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlHeader.Location = new System.Drawing.Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new System.Drawing.Size(638, 33);
            this.PlHeader.TabIndex = 7;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.AutoSize = true;
            this.LblHeaderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(225, 29);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "CaptureThis! Lizenz";
            // 
            // PlMain
            // 
            this.PlMain.Controls.Add(this.LblInformation);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 33);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 539);
            this.PlMain.TabIndex = 8;
            // 
            // LblInformation
            // 
            this.LblInformation.AutoSize = true;
            this.LblInformation.Location = new System.Drawing.Point(160, 245);
            this.LblInformation.Name = "LblInformation";
            this.LblInformation.Size = new System.Drawing.Size(331, 13);
            this.LblInformation.TabIndex = 1;
            this.LblInformation.Text = "CaptureThis! Lizenztool wird gestartet, bitte haben Sie etwas Geduld.";
            // 
            // UcCaptureThisLizenz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcCaptureThisLizenz";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
