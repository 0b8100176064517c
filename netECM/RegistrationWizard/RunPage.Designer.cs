namespace Velvenor.NetEcm.App.RegistrationWizard
{
    partial class RunPage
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
            this.listBoxStates = new System.Windows.Forms.ListBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.textBoxResult = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // listBoxStates
            // 
            this.listBoxStates.Location = new System.Drawing.Point(3, 3);
            this.listBoxStates.Name = "listBoxStates";
            this.listBoxStates.Size = new System.Drawing.Size(654, 200);
            this.listBoxStates.TabIndex = 0;
            this.listBoxStates.HorizontalScrollbar = true;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(3, 210);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(540, 36);
            this.labelResult.TabIndex = 1;
            this.labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            // 
            // buttonRetry
            // 
            this.buttonRetry.Location = new System.Drawing.Point(557, 210);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(100, 23);
            this.buttonRetry.TabIndex = 2;
            this.buttonRetry.Visible = false;
            this.buttonRetry.Click += new System.EventHandler(this.RetryClicked);
            // 
            // textBoxResult
            // 
            this.textBoxResult.Location = new System.Drawing.Point(3, 250);
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.Size = new System.Drawing.Size(654, 125);
            this.textBoxResult.TabIndex = 3;
            this.textBoxResult.Multiline = true;
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxResult.WordWrap = false;
            // 
            // RunPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxStates);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.textBoxResult);
            this.Name = "RunPage";
            this.Size = new System.Drawing.Size(660, 380);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListBox listBoxStates;
        internal System.Windows.Forms.Label labelResult;
        internal System.Windows.Forms.Button buttonRetry;
        internal System.Windows.Forms.TextBox textBoxResult;
    }
}
