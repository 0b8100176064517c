namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class PrepareDeploymentTypesPage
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
            this.checkedListBoxDeploymentTypes = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // labelDeploymentTypes
            // 
            this.labelDeploymentTypes.Location = new System.Drawing.Point(3, 3);
            this.labelDeploymentTypes.Name = "labelDeploymentTypes";
            this.labelDeploymentTypes.Size = new System.Drawing.Size(400, 18);
            this.labelDeploymentTypes.TabIndex = 0;
            // 
            // checkedListBoxDeploymentTypes
            // 
            this.checkedListBoxDeploymentTypes.Location = new System.Drawing.Point(3, 22);
            this.checkedListBoxDeploymentTypes.Name = "checkedListBoxDeploymentTypes";
            this.checkedListBoxDeploymentTypes.Size = new System.Drawing.Size(400, 300);
            this.checkedListBoxDeploymentTypes.TabIndex = 1;
            this.checkedListBoxDeploymentTypes.CheckOnClick = true;
            // 
            // PrepareDeploymentTypesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDeploymentTypes);
            this.Controls.Add(this.checkedListBoxDeploymentTypes);
            this.Name = "PrepareDeploymentTypesPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelDeploymentTypes;
        internal System.Windows.Forms.CheckedListBox checkedListBoxDeploymentTypes;
    }
}
