namespace valreza.Installer.WinForm.Forms.UserControls
{
    partial class UcInstallationTarget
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcInstallationTarget));
            this.PlMain = new System.Windows.Forms.Panel();
            this.assistantNamePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.PbServicesDomainUser = new DevExpress.XtraEditors.PictureEdit();
            this.LblExternalDownloadEnabled = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.PbExternerDownload = new DevExpress.XtraEditors.PictureEdit();
            this.PicAccountCheckLoading = new DevExpress.XtraEditors.PictureEdit();
            this.LblCheckWinUserPasswordFormatValid = new DevExpress.XtraEditors.LabelControl();
            this.LblCheckWinUserFormatValidAndExists = new DevExpress.XtraEditors.LabelControl();
            this.LblServiceAccountPassword = new DevExpress.XtraEditors.LabelControl();
            this.PicServiceAccountPassword = new DevExpress.XtraEditors.PictureEdit();
            this.PicKundenName = new DevExpress.XtraEditors.PictureEdit();
            this.PicServiceAccountName = new DevExpress.XtraEditors.PictureEdit();
            this.PicCaptureThisInstallPath = new DevExpress.XtraEditors.PictureEdit();
            this.TxtServiceAccountName = new DevExpress.XtraEditors.TextEdit();
            this.TxtServiceAccountPassword = new DevExpress.XtraEditors.TextEdit();
            this.CbServicesDomainUser = new DevExpress.XtraEditors.CheckEdit();
            this.LblServiceAccountName = new DevExpress.XtraEditors.LabelControl();
            this.CbExternalInstallation = new DevExpress.XtraEditors.CheckEdit();
            this.TxtKundenName = new DevExpress.XtraEditors.TextEdit();
            this.LblKundenName = new DevExpress.XtraEditors.LabelControl();
            this.TxtCaptureThisInstallPath = new DevExpress.XtraEditors.TextEdit();
            this.LblInstllationPath = new DevExpress.XtraEditors.LabelControl();
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assistantNamePictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbServicesDomainUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbExternerDownload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicAccountCheckLoading.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicServiceAccountPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicKundenName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicServiceAccountName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCaptureThisInstallPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtServiceAccountName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtServiceAccountPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbServicesDomainUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbExternalInstallation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtKundenName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCaptureThisInstallPath.Properties)).BeginInit();
            this.PlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlMain
            // 
            this.PlMain.BackColor = System.Drawing.Color.White;
            this.PlMain.Controls.Add(this.assistantNamePictureEdit);
            this.PlMain.Controls.Add(this.PbServicesDomainUser);
            this.PlMain.Controls.Add(this.LblExternalDownloadEnabled);
            this.PlMain.Controls.Add(this.pictureEdit2);
            this.PlMain.Controls.Add(this.PbExternerDownload);
            this.PlMain.Controls.Add(this.PicAccountCheckLoading);
            this.PlMain.Controls.Add(this.LblCheckWinUserPasswordFormatValid);
            this.PlMain.Controls.Add(this.LblCheckWinUserFormatValidAndExists);
            this.PlMain.Controls.Add(this.LblServiceAccountPassword);
            this.PlMain.Controls.Add(this.PicServiceAccountPassword);
            this.PlMain.Controls.Add(this.PicKundenName);
            this.PlMain.Controls.Add(this.PicServiceAccountName);
            this.PlMain.Controls.Add(this.PicCaptureThisInstallPath);
            this.PlMain.Controls.Add(this.TxtServiceAccountName);
            this.PlMain.Controls.Add(this.TxtServiceAccountPassword);
            this.PlMain.Controls.Add(this.CbServicesDomainUser);
            this.PlMain.Controls.Add(this.LblServiceAccountName);
            this.PlMain.Controls.Add(this.CbExternalInstallation);
            this.PlMain.Controls.Add(this.TxtKundenName);
            this.PlMain.Controls.Add(this.LblKundenName);
            this.PlMain.Controls.Add(this.TxtCaptureThisInstallPath);
            this.PlMain.Controls.Add(this.LblInstllationPath);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 46);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 526);
            this.PlMain.TabIndex = 5;
            // 
            // assistantNamePictureEdit
            // 
            this.assistantNamePictureEdit.Cursor = System.Windows.Forms.Cursors.Default;
            this.assistantNamePictureEdit.EditValue = resources.GetObject("assistantNamePictureEdit.EditValue");
            this.assistantNamePictureEdit.Location = new System.Drawing.Point(356, 48);
            this.assistantNamePictureEdit.Name = "assistantNamePictureEdit";
            this.assistantNamePictureEdit.Properties.AllowFocused = false;
            this.assistantNamePictureEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assistantNamePictureEdit.Properties.Appearance.Options.UseFont = true;
            this.assistantNamePictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.assistantNamePictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.assistantNamePictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.assistantNamePictureEdit.Size = new System.Drawing.Size(25, 25);
            this.assistantNamePictureEdit.TabIndex = 47;
            this.assistantNamePictureEdit.ToolTipController = this.toolTipController1;
            // 
            // toolTipController1
            // 
            this.toolTipController1.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolTipController1.Appearance.Options.UseFont = true;
            this.toolTipController1.AutoPopDelay = 935000;
            // 
            // PbServicesDomainUser
            // 
            this.PbServicesDomainUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.PbServicesDomainUser.EditValue = global::valreza.Installer.WinForm.Properties.Resources.info;
            this.PbServicesDomainUser.Location = new System.Drawing.Point(507, 177);
            this.PbServicesDomainUser.Name = "PbServicesDomainUser";
            this.PbServicesDomainUser.Properties.AllowFocused = false;
            this.PbServicesDomainUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PbServicesDomainUser.Properties.Appearance.Options.UseFont = true;
            this.PbServicesDomainUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PbServicesDomainUser.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PbServicesDomainUser.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PbServicesDomainUser.Size = new System.Drawing.Size(25, 25);
            this.PbServicesDomainUser.TabIndex = 46;
            this.PbServicesDomainUser.ToolTipController = this.toolTipController1;
            // 
            // LblExternalDownloadEnabled
            // 
            this.LblExternalDownloadEnabled.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblExternalDownloadEnabled.Appearance.Options.UseFont = true;
            this.LblExternalDownloadEnabled.Location = new System.Drawing.Point(8, 148);
            this.LblExternalDownloadEnabled.Name = "LblExternalDownloadEnabled";
            this.LblExternalDownloadEnabled.Size = new System.Drawing.Size(250, 21);
            this.LblExternalDownloadEnabled.TabIndex = 45;
            this.LblExternalDownloadEnabled.Text = "Installation mit externem Manifest";
            this.LblExternalDownloadEnabled.Visible = false;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit2.EditValue = global::valreza.Installer.WinForm.Properties.Resources.open_folder;
            this.pictureEdit2.Location = new System.Drawing.Point(383, 106);
            this.pictureEdit2.Margin = new System.Windows.Forms.Padding(2);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.AllowFocused = false;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit2.Size = new System.Drawing.Size(34, 31);
            this.pictureEdit2.TabIndex = 44;
            this.pictureEdit2.Visible = false;
            // 
            // PbExternerDownload
            // 
            this.PbExternerDownload.Cursor = System.Windows.Forms.Cursors.Default;
            this.PbExternerDownload.EditValue = resources.GetObject("PbExternerDownload.EditValue");
            this.PbExternerDownload.Location = new System.Drawing.Point(415, 144);
            this.PbExternerDownload.Name = "PbExternerDownload";
            this.PbExternerDownload.Properties.AllowFocused = false;
            this.PbExternerDownload.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PbExternerDownload.Properties.Appearance.Options.UseFont = true;
            this.PbExternerDownload.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PbExternerDownload.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PbExternerDownload.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PbExternerDownload.Size = new System.Drawing.Size(25, 25);
            this.PbExternerDownload.TabIndex = 43;
            this.PbExternerDownload.ToolTipController = this.toolTipController1;
            this.PbExternerDownload.Visible = false;
            // 
            // PicAccountCheckLoading
            // 
            this.PicAccountCheckLoading.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicAccountCheckLoading.EditValue = global::valreza.Installer.WinForm.Properties.Resources.loading;
            this.PicAccountCheckLoading.Location = new System.Drawing.Point(440, 254);
            this.PicAccountCheckLoading.Name = "PicAccountCheckLoading";
            this.PicAccountCheckLoading.Properties.AllowFocused = false;
            this.PicAccountCheckLoading.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicAccountCheckLoading.Properties.NullText = " ";
            this.PicAccountCheckLoading.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicAccountCheckLoading.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicAccountCheckLoading.Size = new System.Drawing.Size(50, 50);
            this.PicAccountCheckLoading.TabIndex = 42;
            this.PicAccountCheckLoading.Visible = false;
            // 
            // LblCheckWinUserPasswordFormatValid
            // 
            this.LblCheckWinUserPasswordFormatValid.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblCheckWinUserPasswordFormatValid.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.LblCheckWinUserPasswordFormatValid.Appearance.Options.UseFont = true;
            this.LblCheckWinUserPasswordFormatValid.Appearance.Options.UseForeColor = true;
            this.LblCheckWinUserPasswordFormatValid.Location = new System.Drawing.Point(418, 301);
            this.LblCheckWinUserPasswordFormatValid.Name = "LblCheckWinUserPasswordFormatValid";
            this.LblCheckWinUserPasswordFormatValid.Size = new System.Drawing.Size(226, 21);
            this.LblCheckWinUserPasswordFormatValid.TabIndex = 39;
            this.LblCheckWinUserPasswordFormatValid.Text = "CheckUserPasswordFormatValid";
            // 
            // LblCheckWinUserFormatValidAndExists
            // 
            this.LblCheckWinUserFormatValidAndExists.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.LblCheckWinUserFormatValidAndExists.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.LblCheckWinUserFormatValidAndExists.Appearance.Options.UseFont = true;
            this.LblCheckWinUserFormatValidAndExists.Appearance.Options.UseForeColor = true;
            this.LblCheckWinUserFormatValidAndExists.Location = new System.Drawing.Point(418, 238);
            this.LblCheckWinUserFormatValidAndExists.Name = "LblCheckWinUserFormatValidAndExists";
            this.LblCheckWinUserFormatValidAndExists.Size = new System.Drawing.Size(253, 21);
            this.LblCheckWinUserFormatValidAndExists.TabIndex = 38;
            this.LblCheckWinUserFormatValidAndExists.Text = "CheckWinUserFormatValidAndExists";
            // 
            // LblServiceAccountPassword
            // 
            this.LblServiceAccountPassword.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblServiceAccountPassword.Appearance.Options.UseFont = true;
            this.LblServiceAccountPassword.Location = new System.Drawing.Point(42, 270);
            this.LblServiceAccountPassword.Name = "LblServiceAccountPassword";
            this.LblServiceAccountPassword.Size = new System.Drawing.Size(71, 21);
            this.LblServiceAccountPassword.TabIndex = 37;
            this.LblServiceAccountPassword.Text = "Kennwort";
            this.LblServiceAccountPassword.Visible = false;
            // 
            // PicServiceAccountPassword
            // 
            this.PicServiceAccountPassword.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicServiceAccountPassword.Location = new System.Drawing.Point(387, 299);
            this.PicServiceAccountPassword.Name = "PicServiceAccountPassword";
            this.PicServiceAccountPassword.Properties.AllowFocused = false;
            this.PicServiceAccountPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicServiceAccountPassword.Properties.NullText = " ";
            this.PicServiceAccountPassword.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicServiceAccountPassword.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicServiceAccountPassword.Size = new System.Drawing.Size(25, 25);
            this.PicServiceAccountPassword.TabIndex = 36;
            this.PicServiceAccountPassword.Visible = false;
            // 
            // PicKundenName
            // 
            this.PicKundenName.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicKundenName.Location = new System.Drawing.Point(353, 48);
            this.PicKundenName.Name = "PicKundenName";
            this.PicKundenName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicKundenName.Properties.NullText = " ";
            this.PicKundenName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicKundenName.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicKundenName.Size = new System.Drawing.Size(25, 25);
            this.PicKundenName.TabIndex = 34;
            // 
            // PicServiceAccountName
            // 
            this.PicServiceAccountName.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicServiceAccountName.Location = new System.Drawing.Point(387, 236);
            this.PicServiceAccountName.Name = "PicServiceAccountName";
            this.PicServiceAccountName.Properties.AllowFocused = false;
            this.PicServiceAccountName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicServiceAccountName.Properties.NullText = " ";
            this.PicServiceAccountName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicServiceAccountName.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicServiceAccountName.Size = new System.Drawing.Size(25, 25);
            this.PicServiceAccountName.TabIndex = 35;
            this.PicServiceAccountName.Visible = false;
            // 
            // PicCaptureThisInstallPath
            // 
            this.PicCaptureThisInstallPath.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicCaptureThisInstallPath.Location = new System.Drawing.Point(353, 109);
            this.PicCaptureThisInstallPath.Name = "PicCaptureThisInstallPath";
            this.PicCaptureThisInstallPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicCaptureThisInstallPath.Properties.NullText = " ";
            this.PicCaptureThisInstallPath.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicCaptureThisInstallPath.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicCaptureThisInstallPath.Size = new System.Drawing.Size(25, 25);
            this.PicCaptureThisInstallPath.TabIndex = 33;
            // 
            // TxtServiceAccountName
            // 
            this.TxtServiceAccountName.Location = new System.Drawing.Point(42, 234);
            this.TxtServiceAccountName.Name = "TxtServiceAccountName";
            this.TxtServiceAccountName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtServiceAccountName.Properties.Appearance.Options.UseFont = true;
            this.TxtServiceAccountName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtServiceAccountName.Size = new System.Drawing.Size(339, 28);
            this.TxtServiceAccountName.TabIndex = 24;
            this.TxtServiceAccountName.Visible = false;
            this.TxtServiceAccountName.EditValueChanged += new System.EventHandler(this.TxtServiceAccountName_EditValueChanged);
            // 
            // TxtServiceAccountPassword
            // 
            this.TxtServiceAccountPassword.Location = new System.Drawing.Point(42, 297);
            this.TxtServiceAccountPassword.Name = "TxtServiceAccountPassword";
            this.TxtServiceAccountPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtServiceAccountPassword.Properties.Appearance.Options.UseFont = true;
            this.TxtServiceAccountPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtServiceAccountPassword.Properties.UseSystemPasswordChar = true;
            this.TxtServiceAccountPassword.Size = new System.Drawing.Size(339, 28);
            this.TxtServiceAccountPassword.TabIndex = 25;
            this.TxtServiceAccountPassword.Visible = false;
            this.TxtServiceAccountPassword.EditValueChanged += new System.EventHandler(this.TxtServiceAccountPassword_EditValueChanged);
            // 
            // CbServicesDomainUser
            // 
            this.CbServicesDomainUser.Location = new System.Drawing.Point(8, 177);
            this.CbServicesDomainUser.Name = "CbServicesDomainUser";
            this.CbServicesDomainUser.Properties.AllowFocused = false;
            this.CbServicesDomainUser.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.CbServicesDomainUser.Properties.Appearance.Options.UseFont = true;
            this.CbServicesDomainUser.Properties.Caption = "Import/Export Ordner befindet sich auf einem Netzwerklaufwerk";
            this.CbServicesDomainUser.Size = new System.Drawing.Size(493, 25);
            this.CbServicesDomainUser.TabIndex = 29;
            this.CbServicesDomainUser.CheckedChanged += new System.EventHandler(this.CbServicesDomainUser_CheckedChanged);
            // 
            // LblServiceAccountName
            // 
            this.LblServiceAccountName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblServiceAccountName.Appearance.Options.UseFont = true;
            this.LblServiceAccountName.Location = new System.Drawing.Point(42, 207);
            this.LblServiceAccountName.Name = "LblServiceAccountName";
            this.LblServiceAccountName.Size = new System.Drawing.Size(315, 21);
            this.LblServiceAccountName.TabIndex = 26;
            this.LblServiceAccountName.Text = "Domain\\Konto oder Computername\\Konto";
            this.LblServiceAccountName.Visible = false;
            // 
            // CbExternalInstallation
            // 
            this.CbExternalInstallation.Location = new System.Drawing.Point(8, 144);
            this.CbExternalInstallation.Name = "CbExternalInstallation";
            this.CbExternalInstallation.Properties.AllowFocused = false;
            this.CbExternalInstallation.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.CbExternalInstallation.Properties.Appearance.Options.UseFont = true;
            this.CbExternalInstallation.Properties.Caption = "Dateien für einen anderen Computer herunterladen";
            this.CbExternalInstallation.Size = new System.Drawing.Size(401, 25);
            this.CbExternalInstallation.TabIndex = 28;
            this.CbExternalInstallation.CheckedChanged += new System.EventHandler(this.CbExternalInstallation_CheckedChanged);
            // 
            // TxtKundenName
            // 
            this.TxtKundenName.Location = new System.Drawing.Point(8, 46);
            this.TxtKundenName.Name = "TxtKundenName";
            this.TxtKundenName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtKundenName.Properties.Appearance.Options.UseFont = true;
            this.TxtKundenName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtKundenName.Properties.MaxLength = 32;
            this.TxtKundenName.Size = new System.Drawing.Size(339, 28);
            this.TxtKundenName.TabIndex = 0;
            this.TxtKundenName.EditValueChanged += new System.EventHandler(this.TxtKundenName_EditValueChanged);
            // 
            // LblKundenName
            // 
            this.LblKundenName.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblKundenName.Appearance.Options.UseFont = true;
            this.LblKundenName.Location = new System.Drawing.Point(8, 19);
            this.LblKundenName.Name = "LblKundenName";
            this.LblKundenName.Size = new System.Drawing.Size(161, 21);
            this.LblKundenName.TabIndex = 0;
            this.LblKundenName.Text = "Name des Assistenten";
            // 
            // TxtCaptureThisInstallPath
            // 
            this.TxtCaptureThisInstallPath.EditValue = "";
            this.TxtCaptureThisInstallPath.Location = new System.Drawing.Point(8, 107);
            this.TxtCaptureThisInstallPath.Name = "TxtCaptureThisInstallPath";
            this.TxtCaptureThisInstallPath.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.TxtCaptureThisInstallPath.Properties.Appearance.Options.UseFont = true;
            this.TxtCaptureThisInstallPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TxtCaptureThisInstallPath.Size = new System.Drawing.Size(339, 28);
            this.TxtCaptureThisInstallPath.TabIndex = 3;
            this.TxtCaptureThisInstallPath.EditValueChanged += new System.EventHandler(this.TxtCaptureThisInstallPath_EditValueChanged);
            // 
            // LblInstllationPath
            // 
            this.LblInstllationPath.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblInstllationPath.Appearance.Options.UseFont = true;
            this.LblInstllationPath.Location = new System.Drawing.Point(8, 80);
            this.LblInstllationPath.Name = "LblInstllationPath";
            this.LblInstllationPath.Size = new System.Drawing.Size(121, 21);
            this.LblInstllationPath.TabIndex = 0;
            this.LblInstllationPath.Text = "Installationspfad";
            // 
            // PlHeader
            // 
            this.PlHeader.BackColor = System.Drawing.Color.White;
            this.PlHeader.Controls.Add(this.LblHeaderline);
            this.PlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlHeader.Location = new System.Drawing.Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new System.Drawing.Size(638, 46);
            this.PlHeader.TabIndex = 4;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Segoe UI", 27.75F);
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(251, 50);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "Installationsziel";
            // 
            // UcInstallationTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcInstallationTarget";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assistantNamePictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbServicesDomainUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbExternerDownload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicAccountCheckLoading.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicServiceAccountPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicKundenName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicServiceAccountName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicCaptureThisInstallPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtServiceAccountName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtServiceAccountPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbServicesDomainUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbExternalInstallation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtKundenName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCaptureThisInstallPath.Properties)).EndInit();
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PlMain;
        private System.Windows.Forms.Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private DevExpress.XtraEditors.TextEdit TxtCaptureThisInstallPath;
        private DevExpress.XtraEditors.LabelControl LblInstllationPath;
        private DevExpress.XtraEditors.TextEdit TxtKundenName;
        private DevExpress.XtraEditors.LabelControl LblKundenName;
        private DevExpress.XtraEditors.LabelControl LblServiceAccountName;
        private DevExpress.XtraEditors.TextEdit TxtServiceAccountPassword;
        private DevExpress.XtraEditors.TextEdit TxtServiceAccountName;
        private DevExpress.XtraEditors.CheckEdit CbServicesDomainUser;
        private DevExpress.XtraEditors.CheckEdit CbExternalInstallation;
        private DevExpress.XtraEditors.PictureEdit PicCaptureThisInstallPath;
        private DevExpress.XtraEditors.PictureEdit PicKundenName;
        private DevExpress.XtraEditors.PictureEdit PicServiceAccountPassword;
        private DevExpress.XtraEditors.PictureEdit PicServiceAccountName;
        private DevExpress.XtraEditors.LabelControl LblServiceAccountPassword;
        private DevExpress.XtraEditors.LabelControl LblCheckWinUserFormatValidAndExists;
        private DevExpress.XtraEditors.LabelControl LblCheckWinUserPasswordFormatValid;
        private DevExpress.XtraEditors.PictureEdit PicAccountCheckLoading;
        private DevExpress.XtraEditors.PictureEdit PbExternerDownload;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl LblExternalDownloadEnabled;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.PictureEdit PbServicesDomainUser;
        private DevExpress.XtraEditors.PictureEdit assistantNamePictureEdit;
    }
}
