using System.ComponentModel;
using log4net;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    partial class UcFinish
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlInstallHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMainUserControls = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.BtnOpenWindowsTask = new DevExpress.XtraEditors.SimpleButton();
            this.LblInfoSchedulerTask = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.CbStartCaptureThis = new DevExpress.XtraEditors.CheckEdit();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.PlInstallHeader.SuspendLayout();
            this.PlMainUserControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CbStartCaptureThis.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // PlInstallHeader
            // 
            this.PlInstallHeader.Controls.Add(this.LblHeaderline);
            this.PlInstallHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlInstallHeader.Location = new System.Drawing.Point(0, 0);
            this.PlInstallHeader.Name = "PlInstallHeader";
            this.PlInstallHeader.Size = new System.Drawing.Size(638, 34);
            this.PlInstallHeader.TabIndex = 6;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(2, 0);
            this.LblHeaderline.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(100, 26);
            this.LblHeaderline.TabIndex = 3;
            this.LblHeaderline.Text = "Abschluss";
            // 
            // PlMainUserControls
            // 
            this.PlMainUserControls.Controls.Add(this.labelControl1);
            this.PlMainUserControls.Controls.Add(this.BtnOpenWindowsTask);
            this.PlMainUserControls.Controls.Add(this.LblInfoSchedulerTask);
            this.PlMainUserControls.Controls.Add(this.label1);
            this.PlMainUserControls.Controls.Add(this.CbStartCaptureThis);
            this.PlMainUserControls.Controls.Add(this.lblInfo);
            this.PlMainUserControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMainUserControls.Location = new System.Drawing.Point(0, 34);
            this.PlMainUserControls.Name = "PlMainUserControls";
            this.PlMainUserControls.Size = new System.Drawing.Size(638, 538);
            this.PlMainUserControls.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(113, 316);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(325, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "öffnen Sie bitte den Windows Task und konfigurieren Sie diese dort.";
            // 
            // BtnOpenWindowsTask
            // 
            this.BtnOpenWindowsTask.Location = new System.Drawing.Point(157, 348);
            this.BtnOpenWindowsTask.Name = "BtnOpenWindowsTask";
            this.BtnOpenWindowsTask.Size = new System.Drawing.Size(121, 23);
            this.BtnOpenWindowsTask.TabIndex = 4;
            this.BtnOpenWindowsTask.Text = "Windows Task";
            this.BtnOpenWindowsTask.Click += new System.EventHandler(this.BtnOpenWindowsTask_Click);
            // 
            // LblInfoSchedulerTask
            // 
            this.LblInfoSchedulerTask.Location = new System.Drawing.Point(113, 297);
            this.LblInfoSchedulerTask.Name = "LblInfoSchedulerTask";
            this.LblInfoSchedulerTask.Size = new System.Drawing.Size(377, 13);
            this.LblInfoSchedulerTask.TabIndex = 3;
            this.LblInfoSchedulerTask.Text = "Sollten Sie für die erstellen Windowas Task noch Änderung vornehmen wollen, ";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(113, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(479, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Der VALREZA Assistent muss noch konfiguriert werden, wollen Sie den VALREZA Assist" +
    "ent starten?";
            // 
            // CbStartCaptureThis
            // 
            this.CbStartCaptureThis.EditValue = true;
            this.CbStartCaptureThis.Location = new System.Drawing.Point(157, 177);
            this.CbStartCaptureThis.Name = "CbStartCaptureThis";
            this.CbStartCaptureThis.Properties.Caption = "VALREZA Assistent starten";
            this.CbStartCaptureThis.Size = new System.Drawing.Size(320, 19);
            this.CbStartCaptureThis.TabIndex = 1;
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Appearance.Options.UseFont = true;
            this.lblInfo.Location = new System.Drawing.Point(113, 112);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(246, 16);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "VALREZA Assistent erfolgreich installiert.";
            // 
            // UcFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMainUserControls);
            this.Controls.Add(this.PlInstallHeader);
            this.Name = "UcFinish";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlInstallHeader.ResumeLayout(false);
            this.PlInstallHeader.PerformLayout();
            this.PlMainUserControls.ResumeLayout(false);
            this.PlMainUserControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CbStartCaptureThis.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        private static readonly ILog Log = LogManager.GetLogger("UcFinish");
        public Helper.Manifest.Manifest CaptureThisManifest;
        private System.Windows.Forms.Panel PlInstallHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private System.Windows.Forms.Panel PlMainUserControls;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.CheckEdit CbStartCaptureThis;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.SimpleButton BtnOpenWindowsTask;
        private DevExpress.XtraEditors.LabelControl LblInfoSchedulerTask;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
