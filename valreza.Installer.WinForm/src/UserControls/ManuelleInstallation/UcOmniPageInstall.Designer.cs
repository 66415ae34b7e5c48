namespace valreza.Installer.WinForm.Forms.UserControls.ManuelleInstallation
{
    partial class UcOmniPageInstall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.PlMain = new System.Windows.Forms.Panel();
            this.LblInformation = new DevExpress.XtraEditors.LabelControl();
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMain.SuspendLayout();
            this.PlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlMain
            // 
            this.PlMain.Controls.Add(this.LblInformation);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 33);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 539);
            this.PlMain.TabIndex = 10;
            // 
            // LblInformation
            // 
            this.LblInformation.AutoSize = true;
            this.LblInformation.Location = new System.Drawing.Point(154, 263);
            this.LblInformation.Name = "LblInformation";
            this.LblInformation.Size = new System.Drawing.Size(259, 13);
            this.LblInformation.TabIndex = 19;
            this.LblInformation.Text = "OmniPage wird gestartet, bitte haben Sie etwas Geduld.";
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
            this.LblHeaderline.AutoSize = true;
            this.LblHeaderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(155, 29);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "OmniPage OCR SDK";
            // 
            // UcOmniPageInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcNuance";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PlMain;
        private System.Windows.Forms.Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private DevExpress.XtraEditors.LabelControl LblInformation;
    }
}
