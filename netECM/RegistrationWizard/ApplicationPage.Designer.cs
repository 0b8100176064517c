namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class ApplicationPage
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
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.comboBoxManufacturer = new System.Windows.Forms.ComboBox();
            this.labelApplication = new System.Windows.Forms.Label();
            this.listBoxApplications = new System.Windows.Forms.ListBox();
            this.labelApplicationPath = new System.Windows.Forms.Label();
            this.textBoxApplicationPath = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(3, 6);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(150, 20);
            this.labelManufacturer.TabIndex = 0;
            // 
            // comboBoxManufacturer
            // 
            this.comboBoxManufacturer.Location = new System.Drawing.Point(160, 3);
            this.comboBoxManufacturer.Name = "comboBoxManufacturer";
            this.comboBoxManufacturer.Size = new System.Drawing.Size(300, 21);
            this.comboBoxManufacturer.TabIndex = 1;
            this.comboBoxManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxManufacturer.SelectedIndexChanged += new System.EventHandler(this.ManufacturerSelected);
            // 
            // labelApplication
            // 
            this.labelApplication.Location = new System.Drawing.Point(3, 33);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Size = new System.Drawing.Size(150, 20);
            this.labelApplication.TabIndex = 2;
            // 
            // listBoxApplications
            // 
            this.listBoxApplications.Location = new System.Drawing.Point(160, 30);
            this.listBoxApplications.Name = "listBoxApplications";
            this.listBoxApplications.Size = new System.Drawing.Size(480, 160);
            this.listBoxApplications.TabIndex = 3;
            this.listBoxApplications.SelectedIndexChanged += new System.EventHandler(this.ApplicationSelected);
            // 
            // labelApplicationPath
            // 
            this.labelApplicationPath.Location = new System.Drawing.Point(3, 203);
            this.labelApplicationPath.Name = "labelApplicationPath";
            this.labelApplicationPath.Size = new System.Drawing.Size(150, 20);
            this.labelApplicationPath.TabIndex = 4;
            // 
            // textBoxApplicationPath
            // 
            this.textBoxApplicationPath.Location = new System.Drawing.Point(160, 200);
            this.textBoxApplicationPath.Name = "textBoxApplicationPath";
            this.textBoxApplicationPath.Size = new System.Drawing.Size(480, 20);
            this.textBoxApplicationPath.TabIndex = 5;
            this.textBoxApplicationPath.ReadOnly = true;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(3, 230);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(150, 20);
            this.labelDescription.TabIndex = 6;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(160, 227);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(480, 60);
            this.textBoxDescription.TabIndex = 7;
            this.textBoxDescription.Multiline = true;
            // 
            // ApplicationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelManufacturer);
            this.Controls.Add(this.comboBoxManufacturer);
            this.Controls.Add(this.labelApplication);
            this.Controls.Add(this.listBoxApplications);
            this.Controls.Add(this.labelApplicationPath);
            this.Controls.Add(this.textBoxApplicationPath);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Name = "ApplicationPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelManufacturer;
        internal System.Windows.Forms.ComboBox comboBoxManufacturer;
        internal System.Windows.Forms.Label labelApplication;
        internal System.Windows.Forms.ListBox listBoxApplications;
        internal System.Windows.Forms.Label labelApplicationPath;
        internal System.Windows.Forms.TextBox textBoxApplicationPath;
        internal System.Windows.Forms.Label labelDescription;
        internal System.Windows.Forms.TextBox textBoxDescription;
    }
}
