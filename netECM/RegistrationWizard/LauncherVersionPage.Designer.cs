namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class LauncherVersionPage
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
            this.labelRegistered = new System.Windows.Forms.Label();
            this.listBoxRegistered = new System.Windows.Forms.ListBox();
            this.labelNoLauncher = new System.Windows.Forms.Label();
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.radioButtonOnline = new System.Windows.Forms.RadioButton();
            this.textBoxOnline = new System.Windows.Forms.TextBox();
            this.radioButtonFileSystem = new System.Windows.Forms.RadioButton();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.labelTarget = new System.Windows.Forms.Label();
            this.labelTargetVersion = new System.Windows.Forms.Label();
            this.groupBoxMsiParams = new System.Windows.Forms.GroupBox();
            this.labelLicenseKey = new System.Windows.Forms.Label();
            this.textBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.labelLogDirectory = new System.Windows.Forms.Label();
            this.textBoxLogDirectory = new System.Windows.Forms.TextBox();
            this.labelCustomParams = new System.Windows.Forms.Label();
            this.textBoxCustomParams = new System.Windows.Forms.TextBox();
            this.groupBoxSource.SuspendLayout();
            this.groupBoxMsiParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelRegistered
            // 
            this.labelRegistered.Location = new System.Drawing.Point(3, 3);
            this.labelRegistered.Name = "labelRegistered";
            this.labelRegistered.Size = new System.Drawing.Size(200, 18);
            this.labelRegistered.TabIndex = 0;
            // 
            // listBoxRegistered
            // 
            this.listBoxRegistered.Location = new System.Drawing.Point(3, 22);
            this.listBoxRegistered.Name = "listBoxRegistered";
            this.listBoxRegistered.Size = new System.Drawing.Size(300, 95);
            this.listBoxRegistered.TabIndex = 1;
            // 
            // labelNoLauncher
            // 
            this.labelNoLauncher.Location = new System.Drawing.Point(310, 22);
            this.labelNoLauncher.Name = "labelNoLauncher";
            this.labelNoLauncher.Size = new System.Drawing.Size(340, 18);
            this.labelNoLauncher.TabIndex = 2;
            this.labelNoLauncher.ForeColor = System.Drawing.Color.DarkBlue;
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Controls.Add(this.radioButtonOnline);
            this.groupBoxSource.Controls.Add(this.textBoxOnline);
            this.groupBoxSource.Controls.Add(this.radioButtonFileSystem);
            this.groupBoxSource.Controls.Add(this.textBoxFile);
            this.groupBoxSource.Controls.Add(this.buttonSelectFile);
            this.groupBoxSource.Controls.Add(this.labelTarget);
            this.groupBoxSource.Controls.Add(this.labelTargetVersion);
            this.groupBoxSource.Location = new System.Drawing.Point(3, 122);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(654, 110);
            this.groupBoxSource.TabIndex = 3;
            // 
            // radioButtonOnline
            // 
            this.radioButtonOnline.Location = new System.Drawing.Point(8, 20);
            this.radioButtonOnline.Name = "radioButtonOnline";
            this.radioButtonOnline.Size = new System.Drawing.Size(150, 20);
            this.radioButtonOnline.TabIndex = 4;
            this.radioButtonOnline.CheckedChanged += new System.EventHandler(this.SourceChanged);
            // 
            // textBoxOnline
            // 
            this.textBoxOnline.Location = new System.Drawing.Point(160, 19);
            this.textBoxOnline.Name = "textBoxOnline";
            this.textBoxOnline.Size = new System.Drawing.Size(485, 20);
            this.textBoxOnline.TabIndex = 5;
            this.textBoxOnline.ReadOnly = true;
            // 
            // radioButtonFileSystem
            // 
            this.radioButtonFileSystem.Location = new System.Drawing.Point(8, 47);
            this.radioButtonFileSystem.Name = "radioButtonFileSystem";
            this.radioButtonFileSystem.Size = new System.Drawing.Size(150, 20);
            this.radioButtonFileSystem.TabIndex = 6;
            this.radioButtonFileSystem.CheckedChanged += new System.EventHandler(this.SourceChanged);
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(160, 46);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(380, 20);
            this.textBoxFile.TabIndex = 7;
            this.textBoxFile.TextChanged += new System.EventHandler(this.SourceChanged);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(545, 45);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(100, 23);
            this.buttonSelectFile.TabIndex = 8;
            this.buttonSelectFile.Click += new System.EventHandler(this.SelectFileClicked);
            // 
            // labelTarget
            // 
            this.labelTarget.Location = new System.Drawing.Point(8, 78);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(150, 18);
            this.labelTarget.TabIndex = 9;
            // 
            // labelTargetVersion
            // 
            this.labelTargetVersion.Location = new System.Drawing.Point(160, 78);
            this.labelTargetVersion.Name = "labelTargetVersion";
            this.labelTargetVersion.Size = new System.Drawing.Size(485, 18);
            this.labelTargetVersion.TabIndex = 10;
            this.labelTargetVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBoxMsiParams
            // 
            this.groupBoxMsiParams.Controls.Add(this.labelLicenseKey);
            this.groupBoxMsiParams.Controls.Add(this.textBoxLicenseKey);
            this.groupBoxMsiParams.Controls.Add(this.labelLogDirectory);
            this.groupBoxMsiParams.Controls.Add(this.textBoxLogDirectory);
            this.groupBoxMsiParams.Controls.Add(this.labelCustomParams);
            this.groupBoxMsiParams.Controls.Add(this.textBoxCustomParams);
            this.groupBoxMsiParams.Location = new System.Drawing.Point(3, 238);
            this.groupBoxMsiParams.Name = "groupBoxMsiParams";
            this.groupBoxMsiParams.Size = new System.Drawing.Size(654, 110);
            this.groupBoxMsiParams.TabIndex = 11;
            // 
            // labelLicenseKey
            // 
            this.labelLicenseKey.Location = new System.Drawing.Point(8, 22);
            this.labelLicenseKey.Name = "labelLicenseKey";
            this.labelLicenseKey.Size = new System.Drawing.Size(150, 18);
            this.labelLicenseKey.TabIndex = 12;
            // 
            // textBoxLicenseKey
            // 
            this.textBoxLicenseKey.Location = new System.Drawing.Point(160, 19);
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.Size = new System.Drawing.Size(485, 20);
            this.textBoxLicenseKey.TabIndex = 13;
            // 
            // labelLogDirectory
            // 
            this.labelLogDirectory.Location = new System.Drawing.Point(8, 49);
            this.labelLogDirectory.Name = "labelLogDirectory";
            this.labelLogDirectory.Size = new System.Drawing.Size(150, 18);
            this.labelLogDirectory.TabIndex = 14;
            // 
            // textBoxLogDirectory
            // 
            this.textBoxLogDirectory.Location = new System.Drawing.Point(160, 46);
            this.textBoxLogDirectory.Name = "textBoxLogDirectory";
            this.textBoxLogDirectory.Size = new System.Drawing.Size(485, 20);
            this.textBoxLogDirectory.TabIndex = 15;
            // 
            // labelCustomParams
            // 
            this.labelCustomParams.Location = new System.Drawing.Point(8, 76);
            this.labelCustomParams.Name = "labelCustomParams";
            this.labelCustomParams.Size = new System.Drawing.Size(150, 18);
            this.labelCustomParams.TabIndex = 16;
            // 
            // textBoxCustomParams
            // 
            this.textBoxCustomParams.Location = new System.Drawing.Point(160, 73);
            this.textBoxCustomParams.Name = "textBoxCustomParams";
            this.textBoxCustomParams.Size = new System.Drawing.Size(485, 20);
            this.textBoxCustomParams.TabIndex = 17;
            // 
            // LauncherVersionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRegistered);
            this.Controls.Add(this.listBoxRegistered);
            this.Controls.Add(this.labelNoLauncher);
            this.Controls.Add(this.groupBoxSource);
            this.Controls.Add(this.groupBoxMsiParams);
            this.Name = "LauncherVersionPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.groupBoxMsiParams.ResumeLayout(false);
            this.groupBoxMsiParams.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelRegistered;
        internal System.Windows.Forms.ListBox listBoxRegistered;
        internal System.Windows.Forms.Label labelNoLauncher;
        internal System.Windows.Forms.GroupBox groupBoxSource;
        internal System.Windows.Forms.RadioButton radioButtonOnline;
        internal System.Windows.Forms.TextBox textBoxOnline;
        internal System.Windows.Forms.RadioButton radioButtonFileSystem;
        internal System.Windows.Forms.TextBox textBoxFile;
        internal System.Windows.Forms.Button buttonSelectFile;
        internal System.Windows.Forms.Label labelTarget;
        internal System.Windows.Forms.Label labelTargetVersion;
        internal System.Windows.Forms.GroupBox groupBoxMsiParams;
        internal System.Windows.Forms.Label labelLicenseKey;
        internal System.Windows.Forms.TextBox textBoxLicenseKey;
        internal System.Windows.Forms.Label labelLogDirectory;
        internal System.Windows.Forms.TextBox textBoxLogDirectory;
        internal System.Windows.Forms.Label labelCustomParams;
        internal System.Windows.Forms.TextBox textBoxCustomParams;
    }
}
