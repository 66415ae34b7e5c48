namespace valreza.Installer.WinForm.Forms.UserControls
{
    partial class UcProductSelection
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            components = new System.ComponentModel.Container();
            this.PlMain = new System.Windows.Forms.Panel();
            this.CboProdukt = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LblProdukt = new DevExpress.XtraEditors.LabelControl();
            this.PicInfoLogoErrorStatus = new DevExpress.XtraEditors.PictureEdit();
            this.PDownloadListStatus = new System.Windows.Forms.Panel();
            this.TbDownloadListStatus = new System.Windows.Forms.RichTextBox();
            this.PicStatusList = new DevExpress.XtraEditors.PictureEdit();
            this.CboDatenbank = new DevExpress.XtraEditors.GridLookUpEdit();
            this.CboDatenbankView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColSizePartnerDatabase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CboVersion = new DevExpress.XtraEditors.GridLookUpEdit();
            this.versionFileItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CboVersionView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colApplicationProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersionsNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreationDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRevisionSvn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSizeCtVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LblDatenbank = new DevExpress.XtraEditors.LabelControl();
            this.LblCtVersionen = new DevExpress.XtraEditors.LabelControl();
            this.PlHeader = new System.Windows.Forms.Panel();
            this.LblDownloadTyp = new DevExpress.XtraEditors.LabelControl();
            this.LblHeaderline = new DevExpress.XtraEditors.LabelControl();
            this.PlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CboProdukt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicInfoLogoErrorStatus.Properties)).BeginInit();
            this.PDownloadListStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicStatusList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboDatenbank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboDatenbankView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionFileItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboVersionView)).BeginInit();
            this.PlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // PlMain
            // 
            this.PlMain.BackColor = System.Drawing.Color.White;
            this.PlMain.Controls.Add(this.CboProdukt);
            this.PlMain.Controls.Add(this.LblProdukt);
            this.PlMain.Controls.Add(this.PicInfoLogoErrorStatus);
            this.PlMain.Controls.Add(this.PDownloadListStatus);
            this.PlMain.Controls.Add(this.PicStatusList);
            this.PlMain.Controls.Add(this.CboDatenbank);
            this.PlMain.Controls.Add(this.CboVersion);
            this.PlMain.Controls.Add(this.LblDatenbank);
            this.PlMain.Controls.Add(this.LblCtVersionen);
            this.PlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlMain.Location = new System.Drawing.Point(0, 49);
            this.PlMain.Name = "PlMain";
            this.PlMain.Size = new System.Drawing.Size(638, 523);
            this.PlMain.TabIndex = 3;
            // 
            // CboProdukt
            // 
            this.CboProdukt.Location = new System.Drawing.Point(3, 57);
            this.CboProdukt.Name = "CboProdukt";
            this.CboProdukt.Properties.AllowFocused = false;
            this.CboProdukt.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.CboProdukt.Properties.Appearance.Options.UseFont = true;
            this.CboProdukt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CboProdukt.Properties.PopupFormSize = new System.Drawing.Size(500, 160);
            this.CboProdukt.Properties.PopupSizeable = false;
            this.CboProdukt.Properties.View = this.gridView1;
            this.CboProdukt.Size = new System.Drawing.Size(500, 32);
            this.CboProdukt.TabIndex = 40;
            this.CboProdukt.Visible = false;
            this.CboProdukt.EditValueChanged += new System.EventHandler(this.CboProdukt_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Name";
            this.gridColumn1.FieldName = "ProductName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Größe";
            this.gridColumn2.FieldName = "Size";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // LblProdukt
            // 
            this.LblProdukt.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblProdukt.Appearance.Options.UseFont = true;
            this.LblProdukt.Location = new System.Drawing.Point(3, 30);
            this.LblProdukt.Name = "LblProdukt";
            this.LblProdukt.Size = new System.Drawing.Size(253, 21);
            this.LblProdukt.TabIndex = 39;
            this.LblProdukt.Text = "Auswahl des VALREZA Assistenten";
            this.LblProdukt.Visible = false;
            // 
            // PicInfoLogoErrorStatus
            // 
            this.PicInfoLogoErrorStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicInfoLogoErrorStatus.EditValue = global::valreza.Installer.WinForm.Properties.Resources.info;
            this.PicInfoLogoErrorStatus.Location = new System.Drawing.Point(3, 318);
            this.PicInfoLogoErrorStatus.Name = "PicInfoLogoErrorStatus";
            this.PicInfoLogoErrorStatus.Properties.AllowFocused = false;
            this.PicInfoLogoErrorStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicInfoLogoErrorStatus.Properties.NullText = " ";
            this.PicInfoLogoErrorStatus.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicInfoLogoErrorStatus.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicInfoLogoErrorStatus.Size = new System.Drawing.Size(25, 25);
            this.PicInfoLogoErrorStatus.TabIndex = 38;
            this.PicInfoLogoErrorStatus.Visible = false;
            // 
            // PDownloadListStatus
            // 
            this.PDownloadListStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PDownloadListStatus.Controls.Add(this.TbDownloadListStatus);
            this.PDownloadListStatus.Location = new System.Drawing.Point(34, 312);
            this.PDownloadListStatus.Name = "PDownloadListStatus";
            this.PDownloadListStatus.Padding = new System.Windows.Forms.Padding(12, 8, 5, 5);
            this.PDownloadListStatus.Size = new System.Drawing.Size(507, 60);
            this.PDownloadListStatus.TabIndex = 37;
            this.PDownloadListStatus.Visible = false;
            // 
            // TbDownloadListStatus
            // 
            this.TbDownloadListStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TbDownloadListStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TbDownloadListStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbDownloadListStatus.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.TbDownloadListStatus.Location = new System.Drawing.Point(12, 8);
            this.TbDownloadListStatus.Name = "TbDownloadListStatus";
            this.TbDownloadListStatus.ReadOnly = true;
            this.TbDownloadListStatus.Size = new System.Drawing.Size(490, 47);
            this.TbDownloadListStatus.TabIndex = 36;
            this.TbDownloadListStatus.Text = "";
            this.TbDownloadListStatus.Visible = false;
            // 
            // PicStatusList
            // 
            this.PicStatusList.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PicStatusList.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicStatusList.EditValue = global::valreza.Installer.WinForm.Properties.Resources.loading;
            this.PicStatusList.Location = new System.Drawing.Point(294, 303);
            this.PicStatusList.Name = "PicStatusList";
            this.PicStatusList.Properties.AllowFocused = false;
            this.PicStatusList.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PicStatusList.Properties.NullText = " ";
            this.PicStatusList.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.PicStatusList.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.PicStatusList.Size = new System.Drawing.Size(50, 50);
            this.PicStatusList.TabIndex = 34;
            // 
            // CboDatenbank
            // 
            this.CboDatenbank.Location = new System.Drawing.Point(3, 122);
            this.CboDatenbank.Name = "CboDatenbank";
            this.CboDatenbank.Properties.AllowFocused = false;
            this.CboDatenbank.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.CboDatenbank.Properties.Appearance.Options.UseFont = true;
            this.CboDatenbank.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CboDatenbank.Properties.PopupFormSize = new System.Drawing.Size(500, 160);
            this.CboDatenbank.Properties.PopupSizeable = false;
            this.CboDatenbank.Properties.View = this.CboDatenbankView;
            this.CboDatenbank.Size = new System.Drawing.Size(500, 32);
            this.CboDatenbank.TabIndex = 10;
            this.CboDatenbank.Visible = false;
            this.CboDatenbank.EditValueChanged += new System.EventHandler(this.CboDatenbank_EditValueChanged);
            // 
            // CboDatenbankView
            // 
            this.CboDatenbankView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.CboDatenbankView.Appearance.Row.Options.UseFont = true;
            this.CboDatenbankView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColProductName,
            this.ColSizePartnerDatabase});
            this.CboDatenbankView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.CboDatenbankView.Name = "CboDatenbankView";
            this.CboDatenbankView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.CboDatenbankView.OptionsView.ShowGroupPanel = false;
            // 
            // ColProductName
            // 
            this.ColProductName.Caption = "Name";
            this.ColProductName.FieldName = "FullName";
            this.ColProductName.Name = "ColProductName";
            this.ColProductName.Visible = true;
            this.ColProductName.VisibleIndex = 0;
            // 
            // ColSizePartnerDatabase
            // 
            this.ColSizePartnerDatabase.Caption = "Größe";
            this.ColSizePartnerDatabase.FieldName = "Size";
            this.ColSizePartnerDatabase.Name = "ColSizePartnerDatabase";
            // 
            // CboVersion
            // 
            this.CboVersion.Location = new System.Drawing.Point(3, 187);
            this.CboVersion.Name = "CboVersion";
            this.CboVersion.Properties.AllowFocused = false;
            this.CboVersion.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.CboVersion.Properties.Appearance.Options.UseFont = true;
            this.CboVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CboVersion.Properties.DataSource = this.versionFileItemBindingSource;
            this.CboVersion.Properties.DisplayMember = "VersionsNummer";
            this.CboVersion.Properties.PopupFormSize = new System.Drawing.Size(500, 160);
            this.CboVersion.Properties.PopupSizeable = false;
            this.CboVersion.Properties.View = this.CboVersionView;
            this.CboVersion.Size = new System.Drawing.Size(500, 32);
            this.CboVersion.TabIndex = 6;
            this.CboVersion.Visible = false;
            this.CboVersion.EditValueChanged += new System.EventHandler(this.CboVersion_EditValueChanged);
            // 
            // versionFileItemBindingSource
            // 
            this.versionFileItemBindingSource.DataSource = typeof(valreza.Installer.Api.Stammdaten.CaptureThis.CaptureThisVersion);
            // 
            // CboVersionView
            // 
            this.CboVersionView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.CboVersionView.Appearance.Row.Options.UseFont = true;
            this.CboVersionView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colApplicationProductName,
            this.colVersionsNumber,
            this.colCreationDateTime,
            this.colRevisionSvn,
            this.colSizeCtVersion});
            this.CboVersionView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.CboVersionView.Name = "CboVersionView";
            this.CboVersionView.OptionsBehavior.Editable = false;
            this.CboVersionView.OptionsCustomization.AllowGroup = false;
            this.CboVersionView.OptionsCustomization.AllowSort = false;
            this.CboVersionView.OptionsMenu.EnableColumnMenu = false;
            this.CboVersionView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.CboVersionView.OptionsView.ShowGroupPanel = false;
            // 
            // colApplicationProductName
            // 
            this.colApplicationProductName.Caption = "Name";
            this.colApplicationProductName.FieldName = "ProductName";
            this.colApplicationProductName.Name = "colApplicationProductName";
            this.colApplicationProductName.Visible = true;
            this.colApplicationProductName.VisibleIndex = 0;
            // 
            // colVersionsNumber
            // 
            this.colVersionsNumber.Caption = "Version";
            this.colVersionsNumber.FieldName = "FileVersionNumber";
            this.colVersionsNumber.Name = "colVersionsNumber";
            this.colVersionsNumber.Visible = true;
            this.colVersionsNumber.VisibleIndex = 2;
            // 
            // colCreationDateTime
            // 
            this.colCreationDateTime.Caption = "Datum";
            this.colCreationDateTime.FieldName = "CreationDateTime";
            this.colCreationDateTime.Name = "colCreationDateTime";
            this.colCreationDateTime.Visible = true;
            this.colCreationDateTime.VisibleIndex = 1;
            // 
            // colRevisionSvn
            // 
            this.colRevisionSvn.Caption = "SVN Revision";
            this.colRevisionSvn.FieldName = "RevisionSvn";
            this.colRevisionSvn.Name = "colRevisionSvn";
            this.colRevisionSvn.Visible = true;
            this.colRevisionSvn.VisibleIndex = 3;
            // 
            // colSizeCtVersion
            // 
            this.colSizeCtVersion.Caption = "Größe";
            this.colSizeCtVersion.FieldName = "Size";
            this.colSizeCtVersion.Name = "colSizeCtVersion";
            // 
            // LblDatenbank
            // 
            this.LblDatenbank.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblDatenbank.Appearance.Options.UseFont = true;
            this.LblDatenbank.Location = new System.Drawing.Point(3, 95);
            this.LblDatenbank.Name = "LblDatenbank";
            this.LblDatenbank.Size = new System.Drawing.Size(172, 21);
            this.LblDatenbank.TabIndex = 2;
            this.LblDatenbank.Text = "Auswahl der Datenbank";
            this.LblDatenbank.Visible = false;
            // 
            // LblCtVersionen
            // 
            this.LblCtVersionen.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.LblCtVersionen.Appearance.Options.UseFont = true;
            this.LblCtVersionen.Location = new System.Drawing.Point(3, 160);
            this.LblCtVersionen.Name = "LblCtVersionen";
            this.LblCtVersionen.Size = new System.Drawing.Size(148, 21);
            this.LblCtVersionen.TabIndex = 4;
            this.LblCtVersionen.Text = "Auswahl der Version";
            this.LblCtVersionen.Visible = false;
            // 
            // PlHeader
            // 
            this.PlHeader.BackColor = System.Drawing.Color.White;
            this.PlHeader.Controls.Add(this.LblDownloadTyp);
            this.PlHeader.Controls.Add(this.LblHeaderline);
            this.PlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PlHeader.Location = new System.Drawing.Point(0, 0);
            this.PlHeader.Name = "PlHeader";
            this.PlHeader.Size = new System.Drawing.Size(638, 49);
            this.PlHeader.TabIndex = 2;
            // 
            // LblDownloadTyp
            // 
            this.LblDownloadTyp.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.LblDownloadTyp.Appearance.Options.UseFont = true;
            this.LblDownloadTyp.Location = new System.Drawing.Point(271, 29);
            this.LblDownloadTyp.Name = "LblDownloadTyp";
            this.LblDownloadTyp.Size = new System.Drawing.Size(19, 13);
            this.LblDownloadTyp.TabIndex = 3;
            this.LblDownloadTyp.Text = "leer";
            this.LblDownloadTyp.Visible = false;
            // 
            // LblHeaderline
            // 
            this.LblHeaderline.Appearance.Font = new System.Drawing.Font("Segoe UI", 27.75F);
            this.LblHeaderline.Appearance.Options.UseFont = true;
            this.LblHeaderline.Location = new System.Drawing.Point(3, 0);
            this.LblHeaderline.Name = "LblHeaderline";
            this.LblHeaderline.Size = new System.Drawing.Size(262, 50);
            this.LblHeaderline.TabIndex = 2;
            this.LblHeaderline.Text = "Produktauswahl";
            // 
            // UcProductSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PlMain);
            this.Controls.Add(this.PlHeader);
            this.Name = "UcProductSelection";
            this.Size = new System.Drawing.Size(638, 572);
            this.PlMain.ResumeLayout(false);
            this.PlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CboProdukt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicInfoLogoErrorStatus.Properties)).EndInit();
            this.PDownloadListStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicStatusList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboDatenbank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboDatenbankView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionFileItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CboVersionView)).EndInit();
            this.PlHeader.ResumeLayout(false);
            this.PlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PlMain;
        private DevExpress.XtraEditors.LabelControl LblDatenbank;
        private DevExpress.XtraEditors.LabelControl LblCtVersionen;
        private System.Windows.Forms.Panel PlHeader;
        private DevExpress.XtraEditors.LabelControl LblHeaderline;
        private DevExpress.XtraEditors.GridLookUpEdit CboVersion;
        private System.Windows.Forms.BindingSource versionFileItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colApplicationProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colVersionsNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn colRevisionSvn;
        private DevExpress.XtraEditors.GridLookUpEdit CboDatenbank;
        private DevExpress.XtraGrid.Views.Grid.GridView CboDatenbankView;
        private DevExpress.XtraGrid.Views.Grid.GridView CboVersionView;
        private DevExpress.XtraGrid.Columns.GridColumn colSizeCtVersion;
        private DevExpress.XtraGrid.Columns.GridColumn ColProductName;
        private DevExpress.XtraGrid.Columns.GridColumn ColSizePartnerDatabase;
        private DevExpress.XtraEditors.PictureEdit PicStatusList;
        private System.Windows.Forms.RichTextBox TbDownloadListStatus;
        private System.Windows.Forms.Panel PDownloadListStatus;
        private DevExpress.XtraEditors.PictureEdit PicInfoLogoErrorStatus;
        private DevExpress.XtraEditors.LabelControl LblDownloadTyp;
        private DevExpress.XtraEditors.GridLookUpEdit CboProdukt;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.LabelControl LblProdukt;
    }
}
