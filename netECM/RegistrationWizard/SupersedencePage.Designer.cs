namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class SupersedencePage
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
            this.labelReplaceable = new System.Windows.Forms.Label();
            this.dataGridViewReplaceable = new System.Windows.Forms.DataGridView();
            this.labelNoReplaceable = new System.Windows.Forms.Label();
            this.labelNotReplaceable = new System.Windows.Forms.Label();
            this.listBoxNotReplaceable = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // labelReplaceable
            // 
            this.labelReplaceable.Location = new System.Drawing.Point(3, 3);
            this.labelReplaceable.Name = "labelReplaceable";
            this.labelReplaceable.Size = new System.Drawing.Size(400, 18);
            this.labelReplaceable.TabIndex = 0;
            // 
            // dataGridViewReplaceable
            // 
            this.dataGridViewReplaceable.Location = new System.Drawing.Point(3, 22);
            this.dataGridViewReplaceable.Name = "dataGridViewReplaceable";
            this.dataGridViewReplaceable.Size = new System.Drawing.Size(654, 170);
            this.dataGridViewReplaceable.TabIndex = 1;
            this.dataGridViewReplaceable.AllowUserToAddRows = false;
            this.dataGridViewReplaceable.AllowUserToDeleteRows = false;
            this.dataGridViewReplaceable.RowHeadersVisible = false;
            // 
            // labelNoReplaceable
            // 
            this.labelNoReplaceable.Location = new System.Drawing.Point(3, 195);
            this.labelNoReplaceable.Name = "labelNoReplaceable";
            this.labelNoReplaceable.Size = new System.Drawing.Size(654, 18);
            this.labelNoReplaceable.TabIndex = 2;
            this.labelNoReplaceable.ForeColor = System.Drawing.Color.DarkBlue;
            // 
            // labelNotReplaceable
            // 
            this.labelNotReplaceable.Location = new System.Drawing.Point(3, 218);
            this.labelNotReplaceable.Name = "labelNotReplaceable";
            this.labelNotReplaceable.Size = new System.Drawing.Size(400, 18);
            this.labelNotReplaceable.TabIndex = 3;
            // 
            // listBoxNotReplaceable
            // 
            this.listBoxNotReplaceable.Location = new System.Drawing.Point(3, 237);
            this.listBoxNotReplaceable.Name = "listBoxNotReplaceable";
            this.listBoxNotReplaceable.Size = new System.Drawing.Size(654, 134);
            this.listBoxNotReplaceable.TabIndex = 4;
            // 
            // SupersedencePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelReplaceable);
            this.Controls.Add(this.dataGridViewReplaceable);
            this.Controls.Add(this.labelNoReplaceable);
            this.Controls.Add(this.labelNotReplaceable);
            this.Controls.Add(this.listBoxNotReplaceable);
            this.Name = "SupersedencePage";
            this.Size = new System.Drawing.Size(660, 380);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label labelReplaceable;
        internal System.Windows.Forms.DataGridView dataGridViewReplaceable;
        internal System.Windows.Forms.Label labelNoReplaceable;
        internal System.Windows.Forms.Label labelNotReplaceable;
        internal System.Windows.Forms.ListBox listBoxNotReplaceable;
    }
}
