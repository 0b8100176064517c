namespace Velvenor.NetEcm.App
{
    partial class StartForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerLauncherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCreateFolders = new System.Windows.Forms.Button();
            this.buttonRegisterApplication = new System.Windows.Forms.Button();
            this.buttonAddCollections = new System.Windows.Forms.Button();
            this.buttonPrepareConfig = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(285, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.CloseClicked);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.registerLauncherToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // registerLauncherToolStripMenuItem
            // 
            this.registerLauncherToolStripMenuItem.Name = "registerLauncherToolStripMenuItem";
            this.registerLauncherToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.registerLauncherToolStripMenuItem.Text = "Register Launcher ...";
            this.registerLauncherToolStripMenuItem.Click += new System.EventHandler(this.RegisterLauncherClicked);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutClicked);
            // 
            // buttonCreateFolders
            // 
            this.buttonCreateFolders.Image = global::Velvenor.NetEcm.App.Properties.Resources.CreateFolder;
            this.buttonCreateFolders.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCreateFolders.Location = new System.Drawing.Point(12, 34);
            this.buttonCreateFolders.Name = "buttonCreateFolders";
            this.buttonCreateFolders.Size = new System.Drawing.Size(260, 75);
            this.buttonCreateFolders.TabIndex = 1;
            this.buttonCreateFolders.TabStop = false;
            this.buttonCreateFolders.Text = "[Create Folders]";
            this.buttonCreateFolders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCreateFolders.UseVisualStyleBackColor = true;
            this.buttonCreateFolders.Click += new System.EventHandler(this.CreateFoldersClicked);
            // 
            // buttonRegisterApplication
            // 
            this.buttonRegisterApplication.Image = global::Velvenor.NetEcm.App.Properties.Resources.RegisterApplication;
            this.buttonRegisterApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRegisterApplication.Location = new System.Drawing.Point(12, 202);
            this.buttonRegisterApplication.Name = "buttonRegisterApplication";
            this.buttonRegisterApplication.Size = new System.Drawing.Size(260, 75);
            this.buttonRegisterApplication.TabIndex = 0;
            this.buttonRegisterApplication.Text = "[Register Application]";
            this.buttonRegisterApplication.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRegisterApplication.UseVisualStyleBackColor = true;
            this.buttonRegisterApplication.Click += new System.EventHandler(this.RegisterApplicationClicked);
            // 
            // buttonAddCollections
            // 
            this.buttonAddCollections.Image = global::Velvenor.NetEcm.App.Properties.Resources.AddCollectionDeployment;
            this.buttonAddCollections.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddCollections.Location = new System.Drawing.Point(12, 285);
            this.buttonAddCollections.Name = "buttonAddCollections";
            this.buttonAddCollections.Size = new System.Drawing.Size(260, 75);
            this.buttonAddCollections.TabIndex = 2;
            this.buttonAddCollections.Text = "[Add Collection/Deployment]";
            this.buttonAddCollections.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddCollections.UseVisualStyleBackColor = true;
            this.buttonAddCollections.Click += new System.EventHandler(this.AddCollectionsClicked);
            // 
            // buttonPrepareConfig
            // 
            this.buttonPrepareConfig.Image = global::Velvenor.NetEcm.App.Properties.Resources.prepareLauncherConfig;
            this.buttonPrepareConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrepareConfig.Location = new System.Drawing.Point(12, 117);
            this.buttonPrepareConfig.Name = "buttonPrepareConfig";
            this.buttonPrepareConfig.Size = new System.Drawing.Size(260, 75);
            this.buttonPrepareConfig.TabIndex = 5;
            this.buttonPrepareConfig.TabStop = false;
            this.buttonPrepareConfig.Text = "[Prepare launcherConfig.xml]";
            this.buttonPrepareConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonPrepareConfig.UseVisualStyleBackColor = true;
            this.buttonPrepareConfig.Click += new System.EventHandler(this.PrepareConfigClicked);
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 372);
            this.Controls.Add(this.buttonPrepareConfig);
            this.Controls.Add(this.buttonCreateFolders);
            this.Controls.Add(this.buttonRegisterApplication);
            this.Controls.Add(this.buttonAddCollections);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "StartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "netECM:App";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonRegisterApplication;
        private System.Windows.Forms.Button buttonCreateFolders;
        private System.Windows.Forms.Button buttonAddCollections;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerLauncherToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button buttonPrepareConfig;
    }
}
