namespace valreza.Installer.WinForm.Forms.UserControls
{
    partial class UcRestoreDatabase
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

        private void InitializeComponent()
        {
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMain = new System.Windows.Forms.Panel();
            this.LblCheckSqlData = new DevExpress.XtraEditors.LabelControl();
            this.PbCheckSqlData = new System.Windows.Forms.PictureBox();
            this.LblChangeSqlProfileDisplayName = new DevExpress.XtraEditors.LabelControl();
            this.LblChangeSqlWorkflowPath = new DevExpress.XtraEditors.LabelControl();
            this.LblChangeStoragePath = new DevExpress.XtraEditors.LabelControl();
            this.PbChangeSqlProfileName = new System.Windows.Forms.PictureBox();
            this.PbChangeSqlWorkflow = new System.Windows.Forms.PictureBox();
            this.PbChangeStorage = new System.Windows.Forms.PictureBox();
            this.LblCreateCtSqlUser = new DevExpress.XtraEditors.LabelControl();
            this.PbCreateSqlUser = new System.Windows.Forms.PictureBox();
            this.LblRestoreDatabase = new DevExpress.XtraEditors.LabelControl();
            this.PbRestoreDatabase = new System.Windows.Forms.PictureBox();
            this.LblSqlSettings = new DevExpress.XtraEditors.LabelControl();
            this.PbSqlSettings = new System.Windows.Forms.PictureBox();
            this.PlHeader.SuspendLayout();
            this.PlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbCheckSqlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeSqlProfileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeSqlWorkflow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeStorage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbCreateSqlUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRestoreDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // PlHeader
            // 
            this.PlHeader.Controls.Add(this.LblHeaderline);
            this.PlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlHeader.Location = new System.Drawing.Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new System.Drawing.Size(638, 33);
            this.PlHeader.TabIndex = 5;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(180, 29);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "SQL-Verbindung";
            // 
            // PlMain
            // 
            this.PlMain.Controls.Add(this.LblSqlSettings);
            this.PlMain.Controls.Add(this.PbSqlSettings);
            this.PlMain.Controls.Add(this.LblCheckSqlData);
            this.PlMain.Controls.Add(this.PbCheckSqlData);
            this.PlMain.Controls.Add(this.LblChangeSqlProfileDisplayName);
            this.PlMain.Controls.Add(this.LblChangeSqlWorkflowPath);
            this.PlMain.Controls.Add(this.LblChangeStoragePath);
            this.PlMain.Controls.Add(this.PbChangeSqlProfileName);
            this.PlMain.Controls.Add(this.PbChangeSqlWorkflow);
            this.PlMain.Controls.Add(this.PbChangeStorage);
            this.PlMain.Controls.Add(this.LblCreateCtSqlUser);
            this.PlMain.Controls.Add(this.PbCreateSqlUser);
            this.PlMain.Controls.Add(this.LblRestoreDatabase);
            this.PlMain.Controls.Add(this.PbRestoreDatabase);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 33);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 539);
            this.PlMain.TabIndex = 6;
            // 
            // LblCheckSqlData
            // 
            this.LblCheckSqlData.Location = new System.Drawing.Point(186, 127);
            this.LblCheckSqlData.Name = "LblCheckSqlData";
            this.LblCheckSqlData.Size = new System.Drawing.Size(117, 13);
            this.LblCheckSqlData.TabIndex = 19;
            this.LblCheckSqlData.Text = "Prüft SQL Informationen";
            this.LblCheckSqlData.Visible = false;
            // 
            // PbCheckSqlData
            // 
            this.PbCheckSqlData.Location = new System.Drawing.Point(359, 123);
            this.PbCheckSqlData.Name = "PbCheckSqlData";
            this.PbCheckSqlData.Size = new System.Drawing.Size(20, 20);
            this.PbCheckSqlData.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbCheckSqlData.TabIndex = 18;
            this.PbCheckSqlData.TabStop = false;
            this.PbCheckSqlData.Visible = false;
            // 
            // LblChangeSqlProfileDisplayName
            // 
            this.LblChangeSqlProfileDisplayName.Location = new System.Drawing.Point(186, 357);
            this.LblChangeSqlProfileDisplayName.Name = "LblChangeSqlProfileDisplayName";
            this.LblChangeSqlProfileDisplayName.Size = new System.Drawing.Size(117, 13);
            this.LblChangeSqlProfileDisplayName.TabIndex = 17;
            this.LblChangeSqlProfileDisplayName.Text = "SQL Profil Name anlegen";
            this.LblChangeSqlProfileDisplayName.Click += new System.EventHandler(this.LblChangeSqlProfileDisplayName_Click);
            // 
            // LblChangeSqlWorkflowPath
            // 
            this.LblChangeSqlWorkflowPath.Location = new System.Drawing.Point(186, 318);
            this.LblChangeSqlWorkflowPath.Name = "LblChangeSqlWorkflowPath";
            this.LblChangeSqlWorkflowPath.Size = new System.Drawing.Size(122, 13);
            this.LblChangeSqlWorkflowPath.TabIndex = 16;
            this.LblChangeSqlWorkflowPath.Text = "SQL Speicherpfad ändern";
            this.LblChangeSqlWorkflowPath.Click += new System.EventHandler(this.LblChangeSqlWorkflowPath_Click);
            // 
            // LblChangeStoragePath
            // 
            this.LblChangeStoragePath.Location = new System.Drawing.Point(186, 279);
            this.LblChangeStoragePath.Name = "LblChangeStoragePath";
            this.LblChangeStoragePath.Size = new System.Drawing.Size(100, 13);
            this.LblChangeStoragePath.TabIndex = 15;
            this.LblChangeStoragePath.Text = "Storage Path ändern";
            this.LblChangeStoragePath.Click += new System.EventHandler(this.LblChangeStoragePath_Click);
            // 
            // PbChangeSqlProfileName
            // 
            this.PbChangeSqlProfileName.Location = new System.Drawing.Point(359, 353);
            this.PbChangeSqlProfileName.Name = "PbChangeSqlProfileName";
            this.PbChangeSqlProfileName.Size = new System.Drawing.Size(20, 20);
            this.PbChangeSqlProfileName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbChangeSqlProfileName.TabIndex = 14;
            this.PbChangeSqlProfileName.TabStop = false;
            // 
            // PbChangeSqlWorkflow
            // 
            this.PbChangeSqlWorkflow.Location = new System.Drawing.Point(359, 314);
            this.PbChangeSqlWorkflow.Name = "PbChangeSqlWorkflow";
            this.PbChangeSqlWorkflow.Size = new System.Drawing.Size(20, 20);
            this.PbChangeSqlWorkflow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbChangeSqlWorkflow.TabIndex = 13;
            this.PbChangeSqlWorkflow.TabStop = false;
            // 
            // PbChangeStorage
            // 
            this.PbChangeStorage.Location = new System.Drawing.Point(359, 275);
            this.PbChangeStorage.Name = "PbChangeStorage";
            this.PbChangeStorage.Size = new System.Drawing.Size(20, 20);
            this.PbChangeStorage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbChangeStorage.TabIndex = 12;
            this.PbChangeStorage.TabStop = false;
            // 
            // LblCreateCtSqlUser
            // 
            this.LblCreateCtSqlUser.Location = new System.Drawing.Point(186, 201);
            this.LblCreateCtSqlUser.Name = "LblCreateCtSqlUser";
            this.LblCreateCtSqlUser.Size = new System.Drawing.Size(146, 13);
            this.LblCreateCtSqlUser.TabIndex = 11;
            this.LblCreateCtSqlUser.Text = "Erstellt VALREZA SQL-User";
            this.LblCreateCtSqlUser.Click += new System.EventHandler(this.LblCreateCtSqlUser_Click);
            // 
            // PbCreateSqlUser
            // 
            this.PbCreateSqlUser.Location = new System.Drawing.Point(359, 197);
            this.PbCreateSqlUser.Name = "PbCreateSqlUser";
            this.PbCreateSqlUser.Size = new System.Drawing.Size(20, 20);
            this.PbCreateSqlUser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbCreateSqlUser.TabIndex = 10;
            this.PbCreateSqlUser.TabStop = false;
            // 
            // LblRestoreDatabase
            // 
            this.LblRestoreDatabase.Location = new System.Drawing.Point(186, 162);
            this.LblRestoreDatabase.Name = "LblRestoreDatabase";
            this.LblRestoreDatabase.Size = new System.Drawing.Size(98, 13);
            this.LblRestoreDatabase.TabIndex = 9;
            this.LblRestoreDatabase.Text = "Datenbank installiert";
            this.LblRestoreDatabase.Click += new System.EventHandler(this.LblRestoreDatabase_Click);
            // 
            // PbRestoreDatabase
            // 
            this.PbRestoreDatabase.Location = new System.Drawing.Point(359, 158);
            this.PbRestoreDatabase.Name = "PbRestoreDatabase";
            this.PbRestoreDatabase.Size = new System.Drawing.Size(20, 20);
            this.PbRestoreDatabase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbRestoreDatabase.TabIndex = 8;
            this.PbRestoreDatabase.TabStop = false;
            // 
            // LblSqlSettings
            // 
            this.LblSqlSettings.Location = new System.Drawing.Point(186, 240);
            this.LblSqlSettings.Name = "LblSqlSettings";
            this.LblSqlSettings.Size = new System.Drawing.Size(85, 13);
            this.LblSqlSettings.TabIndex = 21;
            this.LblSqlSettings.Text = "SQL Einstellungen";
            // 
            // PbSqlSettings
            // 
            this.PbSqlSettings.Location = new System.Drawing.Point(359, 236);
            this.PbSqlSettings.Name = "PbSqlSettings";
            this.PbSqlSettings.Size = new System.Drawing.Size(20, 20);
            this.PbSqlSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PbSqlSettings.TabIndex = 20;
            this.PbSqlSettings.TabStop = false;
            // 
            // UcRestoreDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcRestoreDatabase";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbCheckSqlData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeSqlProfileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeSqlWorkflow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbChangeStorage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbCreateSqlUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbRestoreDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbSqlSettings)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private System.Windows.Forms.Panel PlMain;
        private System.Windows.Forms.PictureBox PbRestoreDatabase;
        private DevExpress.XtraEditors.LabelControl LblRestoreDatabase;
        private DevExpress.XtraEditors.LabelControl LblCreateCtSqlUser;
        private System.Windows.Forms.PictureBox PbCreateSqlUser;
        private DevExpress.XtraEditors.LabelControl LblChangeSqlProfileDisplayName;
        private DevExpress.XtraEditors.LabelControl LblChangeSqlWorkflowPath;
        private DevExpress.XtraEditors.LabelControl LblChangeStoragePath;
        private System.Windows.Forms.PictureBox PbChangeSqlProfileName;
        private System.Windows.Forms.PictureBox PbChangeSqlWorkflow;
        private System.Windows.Forms.PictureBox PbChangeStorage;
        private DevExpress.XtraEditors.LabelControl LblCheckSqlData;
        private System.Windows.Forms.PictureBox PbCheckSqlData;
        private DevExpress.XtraEditors.LabelControl LblSqlSettings;
        private System.Windows.Forms.PictureBox PbSqlSettings;
    }
}
