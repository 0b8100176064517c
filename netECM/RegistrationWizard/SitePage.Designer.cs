namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class SitePage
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
            this.labelSite = new System.Windows.Forms.Label();
            this.comboBoxSite = new System.Windows.Forms.ComboBox();
            this.labelSiteServer = new System.Windows.Forms.Label();
            this.textBoxSiteData = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelSite
            // 
            this.labelSite.Location = new System.Drawing.Point(3, 6);
            this.labelSite.Name = "labelSite";
            this.labelSite.Size = new System.Drawing.Size(150, 20);
            this.labelSite.TabIndex = 0;
            // 
            // comboBoxSite
            // 
            this.comboBoxSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSite.Location = new System.Drawing.Point(160, 3);
            this.comboBoxSite.Name = "comboBoxSite";
            this.comboBoxSite.Size = new System.Drawing.Size(300, 21);
            this.comboBoxSite.TabIndex = 1;
            this.comboBoxSite.SelectedIndexChanged += new System.EventHandler(this.SiteSelected);
            // 
            // labelSiteServer
            // 
            this.labelSiteServer.Location = new System.Drawing.Point(3, 40);
            this.labelSiteServer.Name = "labelSiteServer";
            this.labelSiteServer.Size = new System.Drawing.Size(150, 20);
            this.labelSiteServer.TabIndex = 2;
            // 
            // textBoxSiteData
            // 
            this.textBoxSiteData.Location = new System.Drawing.Point(160, 37);
            this.textBoxSiteData.Multiline = true;
            this.textBoxSiteData.Name = "textBoxSiteData";
            this.textBoxSiteData.ReadOnly = true;
            this.textBoxSiteData.Size = new System.Drawing.Size(480, 90);
            this.textBoxSiteData.TabIndex = 3;
            // 
            // SitePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSite);
            this.Controls.Add(this.comboBoxSite);
            this.Controls.Add(this.labelSiteServer);
            this.Controls.Add(this.textBoxSiteData);
            this.Name = "SitePage";
            this.Size = new System.Drawing.Size(660, 380);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelSite;
        internal System.Windows.Forms.ComboBox comboBoxSite;
        internal System.Windows.Forms.Label labelSiteServer;
        internal System.Windows.Forms.TextBox textBoxSiteData;
    }
}
