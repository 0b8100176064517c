namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class DeploymentTypesPage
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDeploymentTypes = new System.Windows.Forms.Label();
            this.listBoxDeploymentTypes = new System.Windows.Forms.ListBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.groupBoxPrograms = new System.Windows.Forms.GroupBox();
            this.labelInstallProgram = new System.Windows.Forms.Label();
            this.textBoxInstallProgram = new System.Windows.Forms.TextBox();
            this.labelUninstallProgram = new System.Windows.Forms.Label();
            this.textBoxUninstallProgram = new System.Windows.Forms.TextBox();
            this.checkBoxRunAs32Bit = new System.Windows.Forms.CheckBox();
            this.groupBoxDetection = new System.Windows.Forms.GroupBox();
            this.labelRegistryKey = new System.Windows.Forms.Label();
            this.textBoxRegistryKey = new System.Windows.Forms.TextBox();
            this.labelValueName = new System.Windows.Forms.Label();
            this.textBoxValueName = new System.Windows.Forms.TextBox();
            this.labelValueType = new System.Windows.Forms.Label();
            this.comboBoxValueType = new System.Windows.Forms.ComboBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.groupBoxDeploymentOptions = new System.Windows.Forms.GroupBox();
            this.labelDeploymentOptions = new System.Windows.Forms.Label();
            this.comboBoxDeploymentOption = new System.Windows.Forms.ComboBox();
            this.groupBoxRequirements = new System.Windows.Forms.GroupBox();
            this.comboBoxPrimaryDevice = new System.Windows.Forms.ComboBox();
            this.comboBoxArchitecture = new System.Windows.Forms.ComboBox();
            this.radioButtonMultilanguage = new System.Windows.Forms.RadioButton();
            this.radioButtonSpecificLanguage = new System.Windows.Forms.RadioButton();
            this.checkedListBoxLanguages = new System.Windows.Forms.CheckedListBox();
            this.panelCustomRequirements = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxPrograms.SuspendLayout();
            this.groupBoxDetection.SuspendLayout();
            this.groupBoxDeploymentOptions.SuspendLayout();
            this.groupBoxRequirements.SuspendLayout();
            this.panelCustomRequirements.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDeploymentTypes
            // 
            this.labelDeploymentTypes.Location = new System.Drawing.Point(3, 3);
            this.labelDeploymentTypes.Name = "labelDeploymentTypes";
            this.labelDeploymentTypes.Size = new System.Drawing.Size(200, 18);
            this.labelDeploymentTypes.TabIndex = 0;
            // 
            // listBoxDeploymentTypes
            // 
            this.listBoxDeploymentTypes.Location = new System.Drawing.Point(3, 22);
            this.listBoxDeploymentTypes.Name = "listBoxDeploymentTypes";
            this.listBoxDeploymentTypes.Size = new System.Drawing.Size(200, 134);
            this.listBoxDeploymentTypes.TabIndex = 1;
            this.listBoxDeploymentTypes.SelectedIndexChanged += new System.EventHandler(this.DeploymentTypeSelected);
            // 
            // labelWarning
            // 
            this.labelWarning.Location = new System.Drawing.Point(3, 160);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(200, 40);
            this.labelWarning.TabIndex = 2;
            this.labelWarning.ForeColor = System.Drawing.Color.DarkRed;
            // 
            // groupBoxPrograms
            // 
            this.groupBoxPrograms.Controls.Add(this.labelInstallProgram);
            this.groupBoxPrograms.Controls.Add(this.textBoxInstallProgram);
            this.groupBoxPrograms.Controls.Add(this.labelUninstallProgram);
            this.groupBoxPrograms.Controls.Add(this.textBoxUninstallProgram);
            this.groupBoxPrograms.Controls.Add(this.checkBoxRunAs32Bit);
            this.groupBoxPrograms.Location = new System.Drawing.Point(210, 0);
            this.groupBoxPrograms.Name = "groupBoxPrograms";
            this.groupBoxPrograms.Size = new System.Drawing.Size(450, 95);
            this.groupBoxPrograms.TabIndex = 3;
            // 
            // labelInstallProgram
            // 
            this.labelInstallProgram.Location = new System.Drawing.Point(8, 20);
            this.labelInstallProgram.Name = "labelInstallProgram";
            this.labelInstallProgram.Size = new System.Drawing.Size(130, 18);
            this.labelInstallProgram.TabIndex = 4;
            // 
            // textBoxInstallProgram
            // 
            this.textBoxInstallProgram.Location = new System.Drawing.Point(140, 17);
            this.textBoxInstallProgram.Name = "textBoxInstallProgram";
            this.textBoxInstallProgram.Size = new System.Drawing.Size(300, 20);
            this.textBoxInstallProgram.TabIndex = 5;
            // 
            // labelUninstallProgram
            // 
            this.labelUninstallProgram.Location = new System.Drawing.Point(8, 45);
            this.labelUninstallProgram.Name = "labelUninstallProgram";
            this.labelUninstallProgram.Size = new System.Drawing.Size(130, 18);
            this.labelUninstallProgram.TabIndex = 6;
            // 
            // textBoxUninstallProgram
            // 
            this.textBoxUninstallProgram.Location = new System.Drawing.Point(140, 42);
            this.textBoxUninstallProgram.Name = "textBoxUninstallProgram";
            this.textBoxUninstallProgram.Size = new System.Drawing.Size(300, 20);
            this.textBoxUninstallProgram.TabIndex = 7;
            // 
            // checkBoxRunAs32Bit
            // 
            this.checkBoxRunAs32Bit.Location = new System.Drawing.Point(140, 67);
            this.checkBoxRunAs32Bit.Name = "checkBoxRunAs32Bit";
            this.checkBoxRunAs32Bit.Size = new System.Drawing.Size(300, 20);
            this.checkBoxRunAs32Bit.TabIndex = 8;
            // 
            // groupBoxDetection
            // 
            this.groupBoxDetection.Controls.Add(this.labelRegistryKey);
            this.groupBoxDetection.Controls.Add(this.textBoxRegistryKey);
            this.groupBoxDetection.Controls.Add(this.labelValueName);
            this.groupBoxDetection.Controls.Add(this.textBoxValueName);
            this.groupBoxDetection.Controls.Add(this.labelValueType);
            this.groupBoxDetection.Controls.Add(this.comboBoxValueType);
            this.groupBoxDetection.Controls.Add(this.labelValue);
            this.groupBoxDetection.Controls.Add(this.textBoxValue);
            this.groupBoxDetection.Location = new System.Drawing.Point(210, 98);
            this.groupBoxDetection.Name = "groupBoxDetection";
            this.groupBoxDetection.Size = new System.Drawing.Size(450, 100);
            this.groupBoxDetection.TabIndex = 9;
            // 
            // labelRegistryKey
            // 
            this.labelRegistryKey.Location = new System.Drawing.Point(8, 20);
            this.labelRegistryKey.Name = "labelRegistryKey";
            this.labelRegistryKey.Size = new System.Drawing.Size(130, 18);
            this.labelRegistryKey.TabIndex = 10;
            // 
            // textBoxRegistryKey
            // 
            this.textBoxRegistryKey.Location = new System.Drawing.Point(140, 17);
            this.textBoxRegistryKey.Name = "textBoxRegistryKey";
            this.textBoxRegistryKey.Size = new System.Drawing.Size(300, 20);
            this.textBoxRegistryKey.TabIndex = 11;
            // 
            // labelValueName
            // 
            this.labelValueName.Location = new System.Drawing.Point(8, 45);
            this.labelValueName.Name = "labelValueName";
            this.labelValueName.Size = new System.Drawing.Size(130, 18);
            this.labelValueName.TabIndex = 12;
            // 
            // textBoxValueName
            // 
            this.textBoxValueName.Location = new System.Drawing.Point(140, 42);
            this.textBoxValueName.Name = "textBoxValueName";
            this.textBoxValueName.Size = new System.Drawing.Size(130, 20);
            this.textBoxValueName.TabIndex = 13;
            // 
            // labelValueType
            // 
            this.labelValueType.Location = new System.Drawing.Point(280, 45);
            this.labelValueType.Name = "labelValueType";
            this.labelValueType.Size = new System.Drawing.Size(60, 18);
            this.labelValueType.TabIndex = 14;
            // 
            // comboBoxValueType
            // 
            this.comboBoxValueType.Location = new System.Drawing.Point(340, 42);
            this.comboBoxValueType.Name = "comboBoxValueType";
            this.comboBoxValueType.Size = new System.Drawing.Size(100, 21);
            this.comboBoxValueType.TabIndex = 15;
            this.comboBoxValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelValue
            // 
            this.labelValue.Location = new System.Drawing.Point(8, 70);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(130, 18);
            this.labelValue.TabIndex = 16;
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(140, 67);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(300, 20);
            this.textBoxValue.TabIndex = 17;
            // 
            // groupBoxDeploymentOptions
            // 
            this.groupBoxDeploymentOptions.Controls.Add(this.labelDeploymentOptions);
            this.groupBoxDeploymentOptions.Controls.Add(this.comboBoxDeploymentOption);
            this.groupBoxDeploymentOptions.Location = new System.Drawing.Point(210, 98);
            this.groupBoxDeploymentOptions.Name = "groupBoxDeploymentOptions";
            this.groupBoxDeploymentOptions.Size = new System.Drawing.Size(450, 100);
            this.groupBoxDeploymentOptions.TabIndex = 18;
            this.groupBoxDeploymentOptions.Visible = false;
            // 
            // labelDeploymentOptions
            // 
            this.labelDeploymentOptions.Location = new System.Drawing.Point(8, 20);
            this.labelDeploymentOptions.Name = "labelDeploymentOptions";
            this.labelDeploymentOptions.Size = new System.Drawing.Size(200, 18);
            this.labelDeploymentOptions.TabIndex = 19;
            // 
            // comboBoxDeploymentOption
            // 
            this.comboBoxDeploymentOption.Location = new System.Drawing.Point(8, 42);
            this.comboBoxDeploymentOption.Name = "comboBoxDeploymentOption";
            this.comboBoxDeploymentOption.Size = new System.Drawing.Size(430, 21);
            this.comboBoxDeploymentOption.TabIndex = 20;
            this.comboBoxDeploymentOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeploymentOption.FormattingEnabled = true;
            this.comboBoxDeploymentOption.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatDeploymentOption);
            // 
            // groupBoxRequirements
            // 
            this.groupBoxRequirements.Controls.Add(this.comboBoxPrimaryDevice);
            this.groupBoxRequirements.Controls.Add(this.comboBoxArchitecture);
            this.groupBoxRequirements.Controls.Add(this.radioButtonMultilanguage);
            this.groupBoxRequirements.Controls.Add(this.radioButtonSpecificLanguage);
            this.groupBoxRequirements.Controls.Add(this.checkedListBoxLanguages);
            this.groupBoxRequirements.Controls.Add(this.panelCustomRequirements);
            this.groupBoxRequirements.Location = new System.Drawing.Point(3, 202);
            this.groupBoxRequirements.Name = "groupBoxRequirements";
            this.groupBoxRequirements.Size = new System.Drawing.Size(657, 175);
            this.groupBoxRequirements.TabIndex = 21;
            // 
            // comboBoxPrimaryDevice
            // 
            this.comboBoxPrimaryDevice.Location = new System.Drawing.Point(8, 20);
            this.comboBoxPrimaryDevice.Name = "comboBoxPrimaryDevice";
            this.comboBoxPrimaryDevice.Size = new System.Drawing.Size(200, 21);
            this.comboBoxPrimaryDevice.TabIndex = 22;
            this.comboBoxPrimaryDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrimaryDevice.FormattingEnabled = true;
            this.comboBoxPrimaryDevice.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatPrimaryDevice);
            // 
            // comboBoxArchitecture
            // 
            this.comboBoxArchitecture.Location = new System.Drawing.Point(8, 47);
            this.comboBoxArchitecture.Name = "comboBoxArchitecture";
            this.comboBoxArchitecture.Size = new System.Drawing.Size(200, 21);
            this.comboBoxArchitecture.TabIndex = 23;
            this.comboBoxArchitecture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArchitecture.FormattingEnabled = true;
            this.comboBoxArchitecture.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatArchitecture);
            // 
            // radioButtonMultilanguage
            // 
            this.radioButtonMultilanguage.Location = new System.Drawing.Point(220, 18);
            this.radioButtonMultilanguage.Name = "radioButtonMultilanguage";
            this.radioButtonMultilanguage.Size = new System.Drawing.Size(200, 20);
            this.radioButtonMultilanguage.TabIndex = 24;
            // 
            // radioButtonSpecificLanguage
            // 
            this.radioButtonSpecificLanguage.Location = new System.Drawing.Point(220, 40);
            this.radioButtonSpecificLanguage.Name = "radioButtonSpecificLanguage";
            this.radioButtonSpecificLanguage.Size = new System.Drawing.Size(200, 20);
            this.radioButtonSpecificLanguage.TabIndex = 25;
            // 
            // checkedListBoxLanguages
            // 
            this.checkedListBoxLanguages.Location = new System.Drawing.Point(220, 62);
            this.checkedListBoxLanguages.Name = "checkedListBoxLanguages";
            this.checkedListBoxLanguages.Size = new System.Drawing.Size(200, 105);
            this.checkedListBoxLanguages.TabIndex = 26;
            this.checkedListBoxLanguages.CheckOnClick = true;
            // 
            // panelCustomRequirements
            // 
            this.panelCustomRequirements.Location = new System.Drawing.Point(430, 18);
            this.panelCustomRequirements.Name = "panelCustomRequirements";
            this.panelCustomRequirements.Size = new System.Drawing.Size(220, 150);
            this.panelCustomRequirements.TabIndex = 27;
            // 
            // DeploymentTypesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDeploymentTypes);
            this.Controls.Add(this.listBoxDeploymentTypes);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.groupBoxPrograms);
            this.Controls.Add(this.groupBoxDetection);
            this.Controls.Add(this.groupBoxDeploymentOptions);
            this.Controls.Add(this.groupBoxRequirements);
            this.Name = "DeploymentTypesPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.groupBoxPrograms.ResumeLayout(false);
            this.groupBoxPrograms.PerformLayout();
            this.groupBoxDetection.ResumeLayout(false);
            this.groupBoxDetection.PerformLayout();
            this.groupBoxDeploymentOptions.ResumeLayout(false);
            this.groupBoxDeploymentOptions.PerformLayout();
            this.groupBoxRequirements.ResumeLayout(false);
            this.groupBoxRequirements.PerformLayout();
            this.panelCustomRequirements.ResumeLayout(false);
            this.panelCustomRequirements.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelDeploymentTypes;
        internal System.Windows.Forms.ListBox listBoxDeploymentTypes;
        internal System.Windows.Forms.Label labelWarning;
        internal System.Windows.Forms.GroupBox groupBoxPrograms;
        internal System.Windows.Forms.Label labelInstallProgram;
        internal System.Windows.Forms.TextBox textBoxInstallProgram;
        internal System.Windows.Forms.Label labelUninstallProgram;
        internal System.Windows.Forms.TextBox textBoxUninstallProgram;
        internal System.Windows.Forms.CheckBox checkBoxRunAs32Bit;
        internal System.Windows.Forms.GroupBox groupBoxDetection;
        internal System.Windows.Forms.Label labelRegistryKey;
        internal System.Windows.Forms.TextBox textBoxRegistryKey;
        internal System.Windows.Forms.Label labelValueName;
        internal System.Windows.Forms.TextBox textBoxValueName;
        internal System.Windows.Forms.Label labelValueType;
        internal System.Windows.Forms.ComboBox comboBoxValueType;
        internal System.Windows.Forms.Label labelValue;
        internal System.Windows.Forms.TextBox textBoxValue;
        internal System.Windows.Forms.GroupBox groupBoxDeploymentOptions;
        internal System.Windows.Forms.Label labelDeploymentOptions;
        internal System.Windows.Forms.ComboBox comboBoxDeploymentOption;
        internal System.Windows.Forms.GroupBox groupBoxRequirements;
        internal System.Windows.Forms.ComboBox comboBoxPrimaryDevice;
        internal System.Windows.Forms.ComboBox comboBoxArchitecture;
        internal System.Windows.Forms.RadioButton radioButtonMultilanguage;
        internal System.Windows.Forms.RadioButton radioButtonSpecificLanguage;
        internal System.Windows.Forms.CheckedListBox checkedListBoxLanguages;
        internal System.Windows.Forms.FlowLayoutPanel panelCustomRequirements;
    }
}
