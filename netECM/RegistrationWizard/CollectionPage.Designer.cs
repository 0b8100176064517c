namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class CollectionPage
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
            this.panelTarget = new System.Windows.Forms.Panel();
            this.radioButtonUser = new System.Windows.Forms.RadioButton();
            this.radioButtonDevice = new System.Windows.Forms.RadioButton();
            this.panelSoftware = new System.Windows.Forms.Panel();
            this.radioButtonRequired = new System.Windows.Forms.RadioButton();
            this.radioButtonAvailable = new System.Windows.Forms.RadioButton();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.dataGridViewCollections = new System.Windows.Forms.DataGridView();
            this.panelTarget.SuspendLayout();
            this.panelSoftware.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTarget
            // 
            this.panelTarget.Controls.Add(this.radioButtonUser);
            this.panelTarget.Controls.Add(this.radioButtonDevice);
            this.panelTarget.Location = new System.Drawing.Point(3, 3);
            this.panelTarget.Name = "panelTarget";
            this.panelTarget.Size = new System.Drawing.Size(320, 50);
            this.panelTarget.TabIndex = 0;
            // 
            // radioButtonUser
            // 
            this.radioButtonUser.Location = new System.Drawing.Point(3, 3);
            this.radioButtonUser.Name = "radioButtonUser";
            this.radioButtonUser.Size = new System.Drawing.Size(300, 20);
            this.radioButtonUser.TabIndex = 1;
            // 
            // radioButtonDevice
            // 
            this.radioButtonDevice.Location = new System.Drawing.Point(3, 26);
            this.radioButtonDevice.Name = "radioButtonDevice";
            this.radioButtonDevice.Size = new System.Drawing.Size(300, 20);
            this.radioButtonDevice.TabIndex = 2;
            // 
            // panelSoftware
            // 
            this.panelSoftware.Controls.Add(this.radioButtonRequired);
            this.panelSoftware.Controls.Add(this.radioButtonAvailable);
            this.panelSoftware.Location = new System.Drawing.Point(330, 3);
            this.panelSoftware.Name = "panelSoftware";
            this.panelSoftware.Size = new System.Drawing.Size(320, 50);
            this.panelSoftware.TabIndex = 3;
            // 
            // radioButtonRequired
            // 
            this.radioButtonRequired.Location = new System.Drawing.Point(3, 3);
            this.radioButtonRequired.Name = "radioButtonRequired";
            this.radioButtonRequired.Size = new System.Drawing.Size(300, 20);
            this.radioButtonRequired.TabIndex = 4;
            // 
            // radioButtonAvailable
            // 
            this.radioButtonAvailable.Location = new System.Drawing.Point(3, 26);
            this.radioButtonAvailable.Name = "radioButtonAvailable";
            this.radioButtonAvailable.Size = new System.Drawing.Size(300, 20);
            this.radioButtonAvailable.TabIndex = 5;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(3, 60);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(200, 23);
            this.buttonSearch.TabIndex = 6;
            this.buttonSearch.Click += new System.EventHandler(this.SearchCollections);
            // 
            // dataGridViewCollections
            // 
            this.dataGridViewCollections.Location = new System.Drawing.Point(3, 90);
            this.dataGridViewCollections.Name = "dataGridViewCollections";
            this.dataGridViewCollections.Size = new System.Drawing.Size(654, 285);
            this.dataGridViewCollections.TabIndex = 7;
            this.dataGridViewCollections.AllowUserToAddRows = false;
            this.dataGridViewCollections.AllowUserToDeleteRows = false;
            this.dataGridViewCollections.RowHeadersVisible = false;
            // 
            // CollectionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTarget);
            this.Controls.Add(this.panelSoftware);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.dataGridViewCollections);
            this.Name = "CollectionPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.panelTarget.ResumeLayout(false);
            this.panelTarget.PerformLayout();
            this.panelSoftware.ResumeLayout(false);
            this.panelSoftware.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Panel panelTarget;
        internal System.Windows.Forms.RadioButton radioButtonUser;
        internal System.Windows.Forms.RadioButton radioButtonDevice;
        internal System.Windows.Forms.Panel panelSoftware;
        internal System.Windows.Forms.RadioButton radioButtonRequired;
        internal System.Windows.Forms.RadioButton radioButtonAvailable;
        internal System.Windows.Forms.Button buttonSearch;
        internal System.Windows.Forms.DataGridView dataGridViewCollections;
    }
}
