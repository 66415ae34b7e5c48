using System.ComponentModel;
using System.Windows.Forms;

namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    partial class UcCaptureThisDienste
    {
        private Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private Panel PlMain;
        private ProgressBar PbServiceStatus;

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
            this.PbServiceStatus = new System.Windows.Forms.ProgressBar();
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
            this.PlHeader.TabIndex = 9;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(226, 29);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "CaptureThis! Dienste";
            // 
            // PlMain
            // 
            this.PlMain.Controls.Add(this.PbServiceStatus);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 0);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 572);
            this.PlMain.TabIndex = 10;
            // 
            // PbServiceStatus
            // 
            this.PbServiceStatus.Location = new System.Drawing.Point(235, 245);
            this.PbServiceStatus.Name = "PbServiceStatus";
            this.PbServiceStatus.Size = new System.Drawing.Size(116, 38);
            this.PbServiceStatus.TabIndex = 16;
            this.PbServiceStatus.Visible = false;
            // 
            // UcCaptureThisDienste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlHeader);
            this.Controls.Add(this.PlMain);
            this.Name = "UcCaptureThisDienste";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.PlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
