namespace Velvenor.NetEcm.App.CreateFolder
{
    partial class CreateFolderForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSite = new System.Windows.Forms.Label();
            this.comboBoxSite = new System.Windows.Forms.ComboBox();
            this.labelRootPath = new System.Windows.Forms.Label();
            this.textBoxRootPath = new System.Windows.Forms.TextBox();
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.comboBoxManufacturer = new System.Windows.Forms.ComboBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.textBoxProductName = new System.Windows.Forms.TextBox();
            this.labelProductVersion = new System.Windows.Forms.Label();
            this.textBoxProductVersion = new System.Windows.Forms.TextBox();
            this.labelPackageVersion = new System.Windows.Forms.Label();
            this.textBoxPackageVersion = new System.Windows.Forms.TextBox();
            this.groupBoxDeploymentTypes = new System.Windows.Forms.GroupBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxInstallationType = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelArchitecture = new System.Windows.Forms.Label();
            this.comboBoxArchitecture = new System.Windows.Forms.ComboBox();
            this.labelConfiguration = new System.Windows.Forms.Label();
            this.textBoxConfiguration = new System.Windows.Forms.TextBox();
            this.listBoxDeploymentTypes = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.groupBoxDeploymentTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSite
            // 
            this.labelSite.Location = new System.Drawing.Point(12, 15);
            this.labelSite.Name = "labelSite";
            this.labelSite.Size = new System.Drawing.Size(130, 20);
            this.labelSite.TabIndex = 0;
            // 
            // comboBoxSite
            // 
            this.comboBoxSite.Location = new System.Drawing.Point(150, 12);
            this.comboBoxSite.Name = "comboBoxSite";
            this.comboBoxSite.Size = new System.Drawing.Size(380, 21);
            this.comboBoxSite.TabIndex = 1;
            this.comboBoxSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSite.SelectedIndexChanged += new System.EventHandler(this.SiteSelected);
            // 
            // labelRootPath
            // 
            this.labelRootPath.Location = new System.Drawing.Point(12, 42);
            this.labelRootPath.Name = "labelRootPath";
            this.labelRootPath.Size = new System.Drawing.Size(130, 20);
            this.labelRootPath.TabIndex = 2;
            // 
            // textBoxRootPath
            // 
            this.textBoxRootPath.Location = new System.Drawing.Point(150, 39);
            this.textBoxRootPath.Name = "textBoxRootPath";
            this.textBoxRootPath.Size = new System.Drawing.Size(380, 20);
            this.textBoxRootPath.TabIndex = 3;
            this.textBoxRootPath.ReadOnly = true;
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(12, 69);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(130, 20);
            this.labelManufacturer.TabIndex = 4;
            // 
            // comboBoxManufacturer
            // 
            this.comboBoxManufacturer.Location = new System.Drawing.Point(150, 66);
            this.comboBoxManufacturer.Name = "comboBoxManufacturer";
            this.comboBoxManufacturer.Size = new System.Drawing.Size(380, 21);
            this.comboBoxManufacturer.TabIndex = 5;
            this.comboBoxManufacturer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidateKeyPressed);
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(12, 96);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(130, 20);
            this.labelProductName.TabIndex = 6;
            // 
            // textBoxProductName
            // 
            this.textBoxProductName.Location = new System.Drawing.Point(150, 93);
            this.textBoxProductName.Name = "textBoxProductName";
            this.textBoxProductName.Size = new System.Drawing.Size(380, 20);
            this.textBoxProductName.TabIndex = 7;
            this.textBoxProductName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidateKeyPressed);
            // 
            // labelProductVersion
            // 
            this.labelProductVersion.Location = new System.Drawing.Point(12, 123);
            this.labelProductVersion.Name = "labelProductVersion";
            this.labelProductVersion.Size = new System.Drawing.Size(130, 20);
            this.labelProductVersion.TabIndex = 8;
            // 
            // textBoxProductVersion
            // 
            this.textBoxProductVersion.Location = new System.Drawing.Point(150, 120);
            this.textBoxProductVersion.Name = "textBoxProductVersion";
            this.textBoxProductVersion.Size = new System.Drawing.Size(380, 20);
            this.textBoxProductVersion.TabIndex = 9;
            this.textBoxProductVersion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidateKeyPressed);
            // 
            // labelPackageVersion
            // 
            this.labelPackageVersion.Location = new System.Drawing.Point(12, 150);
            this.labelPackageVersion.Name = "labelPackageVersion";
            this.labelPackageVersion.Size = new System.Drawing.Size(130, 20);
            this.labelPackageVersion.TabIndex = 10;
            // 
            // textBoxPackageVersion
            // 
            this.textBoxPackageVersion.Location = new System.Drawing.Point(150, 147);
            this.textBoxPackageVersion.Name = "textBoxPackageVersion";
            this.textBoxPackageVersion.Size = new System.Drawing.Size(380, 20);
            this.textBoxPackageVersion.TabIndex = 11;
            this.textBoxPackageVersion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidateKeyPressed);
            // 
            // groupBoxDeploymentTypes
            // 
            this.groupBoxDeploymentTypes.Controls.Add(this.labelType);
            this.groupBoxDeploymentTypes.Controls.Add(this.comboBoxInstallationType);
            this.groupBoxDeploymentTypes.Controls.Add(this.labelLanguage);
            this.groupBoxDeploymentTypes.Controls.Add(this.comboBoxLanguage);
            this.groupBoxDeploymentTypes.Controls.Add(this.labelArchitecture);
            this.groupBoxDeploymentTypes.Controls.Add(this.comboBoxArchitecture);
            this.groupBoxDeploymentTypes.Controls.Add(this.labelConfiguration);
            this.groupBoxDeploymentTypes.Controls.Add(this.textBoxConfiguration);
            this.groupBoxDeploymentTypes.Controls.Add(this.listBoxDeploymentTypes);
            this.groupBoxDeploymentTypes.Controls.Add(this.buttonAdd);
            this.groupBoxDeploymentTypes.Controls.Add(this.buttonDelete);
            this.groupBoxDeploymentTypes.Location = new System.Drawing.Point(12, 180);
            this.groupBoxDeploymentTypes.Name = "groupBoxDeploymentTypes";
            this.groupBoxDeploymentTypes.Size = new System.Drawing.Size(518, 220);
            this.groupBoxDeploymentTypes.TabIndex = 12;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 408);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(518, 20);
            this.labelMessage.TabIndex = 13;
            this.labelMessage.ForeColor = System.Drawing.Color.DarkBlue;
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(300, 435);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(140, 23);
            this.buttonCreate.TabIndex = 14;
            this.buttonCreate.Click += new System.EventHandler(this.CreateClicked);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(450, 435);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Click += new System.EventHandler(this.CloseClicked);
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(10, 25);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(100, 20);
            this.labelType.TabIndex = 16;
            // 
            // comboBoxInstallationType
            // 
            this.comboBoxInstallationType.Location = new System.Drawing.Point(10, 45);
            this.comboBoxInstallationType.Name = "comboBoxInstallationType";
            this.comboBoxInstallationType.Size = new System.Drawing.Size(110, 21);
            this.comboBoxInstallationType.TabIndex = 17;
            this.comboBoxInstallationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelLanguage
            // 
            this.labelLanguage.Location = new System.Drawing.Point(130, 25);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(80, 20);
            this.labelLanguage.TabIndex = 18;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.Location = new System.Drawing.Point(130, 45);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(80, 21);
            this.comboBoxLanguage.TabIndex = 19;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelArchitecture
            // 
            this.labelArchitecture.Location = new System.Drawing.Point(220, 25);
            this.labelArchitecture.Name = "labelArchitecture";
            this.labelArchitecture.Size = new System.Drawing.Size(120, 20);
            this.labelArchitecture.TabIndex = 20;
            // 
            // comboBoxArchitecture
            // 
            this.comboBoxArchitecture.Location = new System.Drawing.Point(220, 45);
            this.comboBoxArchitecture.Name = "comboBoxArchitecture";
            this.comboBoxArchitecture.Size = new System.Drawing.Size(120, 21);
            this.comboBoxArchitecture.TabIndex = 21;
            this.comboBoxArchitecture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArchitecture.FormattingEnabled = true;
            this.comboBoxArchitecture.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatArchitecture);
            // 
            // labelConfiguration
            // 
            this.labelConfiguration.Location = new System.Drawing.Point(350, 25);
            this.labelConfiguration.Name = "labelConfiguration";
            this.labelConfiguration.Size = new System.Drawing.Size(150, 20);
            this.labelConfiguration.TabIndex = 22;
            // 
            // textBoxConfiguration
            // 
            this.textBoxConfiguration.Location = new System.Drawing.Point(350, 45);
            this.textBoxConfiguration.Name = "textBoxConfiguration";
            this.textBoxConfiguration.Size = new System.Drawing.Size(155, 20);
            this.textBoxConfiguration.TabIndex = 23;
            this.textBoxConfiguration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidateKeyPressed);
            // 
            // listBoxDeploymentTypes
            // 
            this.listBoxDeploymentTypes.Location = new System.Drawing.Point(10, 75);
            this.listBoxDeploymentTypes.Name = "listBoxDeploymentTypes";
            this.listBoxDeploymentTypes.Size = new System.Drawing.Size(400, 134);
            this.listBoxDeploymentTypes.TabIndex = 24;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(420, 75);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(85, 23);
            this.buttonAdd.TabIndex = 25;
            this.buttonAdd.Click += new System.EventHandler(this.AddClicked);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(420, 104);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(85, 23);
            this.buttonDelete.TabIndex = 26;
            this.buttonDelete.Click += new System.EventHandler(this.DeleteClicked);
            // 
            // CreateFolderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 470);
            this.Controls.Add(this.labelSite);
            this.Controls.Add(this.comboBoxSite);
            this.Controls.Add(this.labelRootPath);
            this.Controls.Add(this.textBoxRootPath);
            this.Controls.Add(this.labelManufacturer);
            this.Controls.Add(this.comboBoxManufacturer);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.textBoxProductName);
            this.Controls.Add(this.labelProductVersion);
            this.Controls.Add(this.textBoxProductVersion);
            this.Controls.Add(this.labelPackageVersion);
            this.Controls.Add(this.textBoxPackageVersion);
            this.Controls.Add(this.groupBoxDeploymentTypes);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateFolderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.groupBoxDeploymentTypes.ResumeLayout(false);
            this.groupBoxDeploymentTypes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelSite;
        internal System.Windows.Forms.ComboBox comboBoxSite;
        internal System.Windows.Forms.Label labelRootPath;
        internal System.Windows.Forms.TextBox textBoxRootPath;
        internal System.Windows.Forms.Label labelManufacturer;
        internal System.Windows.Forms.ComboBox comboBoxManufacturer;
        internal System.Windows.Forms.Label labelProductName;
        internal System.Windows.Forms.TextBox textBoxProductName;
        internal System.Windows.Forms.Label labelProductVersion;
        internal System.Windows.Forms.TextBox textBoxProductVersion;
        internal System.Windows.Forms.Label labelPackageVersion;
        internal System.Windows.Forms.TextBox textBoxPackageVersion;
        internal System.Windows.Forms.GroupBox groupBoxDeploymentTypes;
        internal System.Windows.Forms.Label labelMessage;
        internal System.Windows.Forms.Button buttonCreate;
        internal System.Windows.Forms.Button buttonClose;
        internal System.Windows.Forms.Label labelType;
        internal System.Windows.Forms.ComboBox comboBoxInstallationType;
        internal System.Windows.Forms.Label labelLanguage;
        internal System.Windows.Forms.ComboBox comboBoxLanguage;
        internal System.Windows.Forms.Label labelArchitecture;
        internal System.Windows.Forms.ComboBox comboBoxArchitecture;
        internal System.Windows.Forms.Label labelConfiguration;
        internal System.Windows.Forms.TextBox textBoxConfiguration;
        internal System.Windows.Forms.ListBox listBoxDeploymentTypes;
        internal System.Windows.Forms.Button buttonAdd;
        internal System.Windows.Forms.Button buttonDelete;
    }
}
