namespace Velvenor.NetEcm.App
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelProductInformation = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelProductTitle = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.panelProductInfo = new System.Windows.Forms.Panel();
            this.labelRights = new System.Windows.Forms.Label();
            this.buttonCloseTop = new System.Windows.Forms.Button();
            this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
            this.panelContent = new System.Windows.Forms.Panel();
            this.richTextBoxEula = new System.Windows.Forms.RichTextBox();
            this.labelEula = new System.Windows.Forms.Label();
            this.panelLicenseInfo = new System.Windows.Forms.Panel();
            this.labelExpiration = new System.Windows.Forms.Label();
            this.labelApps = new System.Windows.Forms.Label();
            this.labelSites = new System.Windows.Forms.Label();
            this.labelLicensedTo = new System.Windows.Forms.Label();
            this.labelLicenseVersion = new System.Windows.Forms.Label();
            this.panelProductInfo.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxAppIcon ) ).BeginInit();
            this.panelContent.SuspendLayout();
            this.panelLicenseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProductInformation
            // 
            this.labelProductInformation.AutoSize = true;
            this.labelProductInformation.Font = new System.Drawing.Font( "Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelProductInformation.Location = new System.Drawing.Point( 320, 30 );
            this.labelProductInformation.Name = "labelProductInformation";
            this.labelProductInformation.Size = new System.Drawing.Size( 298, 37 );
            this.labelProductInformation.TabIndex = 0;
            this.labelProductInformation.Text = "Product Information";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point( 613, 465 );
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size( 75, 23 );
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler( this.CloseClicked );
            // 
            // labelProductTitle
            // 
            this.labelProductTitle.AutoSize = true;
            this.labelProductTitle.Font = new System.Drawing.Font( "Verdana", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelProductTitle.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 84 ) ) ) ), ( ( int )( ( ( byte )( 166 ) ) ) ) );
            this.labelProductTitle.Location = new System.Drawing.Point( 420, 187 );
            this.labelProductTitle.Name = "labelProductTitle";
            this.labelProductTitle.Size = new System.Drawing.Size( 271, 45 );
            this.labelProductTitle.TabIndex = 3;
            this.labelProductTitle.Text = "netECM:App";
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point( 0, 0 );
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size( 84, 13 );
            this.labelProductName.TabIndex = 4;
            this.labelProductName.Text = "<ProductName>";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point( 0, 20 );
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size( 54, 13 );
            this.labelVersion.TabIndex = 5;
            this.labelVersion.Text = "<Version>";
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point( 0, 40 );
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size( 63, 13 );
            this.labelCopyright.TabIndex = 6;
            this.labelCopyright.Text = "<Copyright>";
            // 
            // panelProductInfo
            // 
            this.panelProductInfo.Controls.Add( this.labelRights );
            this.panelProductInfo.Controls.Add( this.labelProductName );
            this.panelProductInfo.Controls.Add( this.labelCopyright );
            this.panelProductInfo.Controls.Add( this.labelVersion );
            this.panelProductInfo.Location = new System.Drawing.Point( 11, 30 );
            this.panelProductInfo.Name = "panelProductInfo";
            this.panelProductInfo.Size = new System.Drawing.Size( 302, 85 );
            this.panelProductInfo.TabIndex = 7;
            // 
            // labelRights
            // 
            this.labelRights.AutoSize = true;
            this.labelRights.Location = new System.Drawing.Point( 0, 60 );
            this.labelRights.Name = "labelRights";
            this.labelRights.Size = new System.Drawing.Size( 49, 13 );
            this.labelRights.TabIndex = 7;
            this.labelRights.Text = "<Rights>";
            // 
            // buttonCloseTop
            // 
            this.buttonCloseTop.BackColor = System.Drawing.Color.Transparent;
            this.buttonCloseTop.BackgroundImage = global::Velvenor.NetEcm.App.Properties.Resources.close;
            this.buttonCloseTop.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonCloseTop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 240 ) ) ) ), ( ( int )( ( ( byte )( 240 ) ) ) ), ( ( int )( ( ( byte )( 240 ) ) ) ) );
            this.buttonCloseTop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 240 ) ) ) ), ( ( int )( ( ( byte )( 240 ) ) ) ), ( ( int )( ( ( byte )( 240 ) ) ) ) );
            this.buttonCloseTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseTop.Location = new System.Drawing.Point( 670, 12 );
            this.buttonCloseTop.Name = "buttonCloseTop";
            this.buttonCloseTop.Size = new System.Drawing.Size( 18, 18 );
            this.buttonCloseTop.TabIndex = 8;
            this.buttonCloseTop.UseVisualStyleBackColor = false;
            this.buttonCloseTop.Click += new System.EventHandler( this.CloseTopClicked );
            // 
            // pictureBoxAppIcon
            // 
            this.pictureBoxAppIcon.Image = global::Velvenor.NetEcm.App.Properties.Resources.NetEcmLogo;
            this.pictureBoxAppIcon.Location = new System.Drawing.Point( 320, 159 );
            this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
            this.pictureBoxAppIcon.Size = new System.Drawing.Size( 100, 100 );
            this.pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAppIcon.TabIndex = 2;
            this.pictureBoxAppIcon.TabStop = false;
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContent.Controls.Add( this.richTextBoxEula );
            this.panelContent.Controls.Add( this.labelEula );
            this.panelContent.Controls.Add( this.panelLicenseInfo );
            this.panelContent.Controls.Add( this.buttonClose );
            this.panelContent.Controls.Add( this.pictureBoxAppIcon );
            this.panelContent.Controls.Add( this.labelProductTitle );
            this.panelContent.Controls.Add( this.labelProductInformation );
            this.panelContent.Controls.Add( this.panelProductInfo );
            this.panelContent.Controls.Add( this.buttonCloseTop );
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point( 0, 0 );
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size( 700, 500 );
            this.panelContent.TabIndex = 9;
            // 
            // richTextBoxEula
            // 
            this.richTextBoxEula.Location = new System.Drawing.Point( 11, 156 );
            this.richTextBoxEula.Name = "richTextBoxEula";
            this.richTextBoxEula.ReadOnly = true;
            this.richTextBoxEula.Size = new System.Drawing.Size( 302, 331 );
            this.richTextBoxEula.TabIndex = 11;
            this.richTextBoxEula.Text = "";
            // 
            // labelEula
            // 
            this.labelEula.AutoSize = true;
            this.labelEula.Location = new System.Drawing.Point( 11, 140 );
            this.labelEula.Name = "labelEula";
            this.labelEula.Size = new System.Drawing.Size( 47, 13 );
            this.labelEula.TabIndex = 5;
            this.labelEula.Text = "<EULA>";
            // 
            // panelLicenseInfo
            // 
            this.panelLicenseInfo.Controls.Add( this.labelExpiration );
            this.panelLicenseInfo.Controls.Add( this.labelApps );
            this.panelLicenseInfo.Controls.Add( this.labelSites );
            this.panelLicenseInfo.Controls.Add( this.labelLicensedTo );
            this.panelLicenseInfo.Controls.Add( this.labelLicenseVersion );
            this.panelLicenseInfo.Location = new System.Drawing.Point( 320, 286 );
            this.panelLicenseInfo.Name = "panelLicenseInfo";
            this.panelLicenseInfo.Size = new System.Drawing.Size( 200, 105 );
            this.panelLicenseInfo.TabIndex = 9;
            // 
            // labelExpiration
            // 
            this.labelExpiration.AutoSize = true;
            this.labelExpiration.Location = new System.Drawing.Point( 0, 80 );
            this.labelExpiration.Name = "labelExpiration";
            this.labelExpiration.Size = new System.Drawing.Size( 65, 13 );
            this.labelExpiration.TabIndex = 4;
            this.labelExpiration.Text = "<Expiration>";
            // 
            // labelApps
            // 
            this.labelApps.AutoSize = true;
            this.labelApps.Location = new System.Drawing.Point( 0, 60 );
            this.labelApps.Name = "labelApps";
            this.labelApps.Size = new System.Drawing.Size( 91, 13 );
            this.labelApps.TabIndex = 3;
            this.labelApps.Text = "<NumberOfApps>";
            // 
            // labelSites
            // 
            this.labelSites.AutoSize = true;
            this.labelSites.Location = new System.Drawing.Point( 0, 40 );
            this.labelSites.Name = "labelSites";
            this.labelSites.Size = new System.Drawing.Size( 90, 13 );
            this.labelSites.TabIndex = 2;
            this.labelSites.Text = "<NumberOfSites>";
            // 
            // labelLicensedTo
            // 
            this.labelLicensedTo.AutoSize = true;
            this.labelLicensedTo.Location = new System.Drawing.Point( 0, 0 );
            this.labelLicensedTo.Name = "labelLicensedTo";
            this.labelLicensedTo.Size = new System.Drawing.Size( 70, 13 );
            this.labelLicensedTo.TabIndex = 0;
            this.labelLicensedTo.Text = "<licensed to>";
            // 
            // labelLicenseVersion
            // 
            this.labelLicenseVersion.AutoSize = true;
            this.labelLicenseVersion.Location = new System.Drawing.Point( 0, 20 );
            this.labelLicenseVersion.Name = "labelLicenseVersion";
            this.labelLicenseVersion.Size = new System.Drawing.Size( 87, 13 );
            this.labelLicenseVersion.TabIndex = 1;
            this.labelLicenseVersion.Text = "<licenseVersion>";
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 700, 500 );
            this.Controls.Add( this.panelContent );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AboutForm";
            this.panelProductInfo.ResumeLayout( false );
            this.panelProductInfo.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxAppIcon ) ).EndInit();
            this.panelContent.ResumeLayout( false );
            this.panelContent.PerformLayout();
            this.panelLicenseInfo.ResumeLayout( false );
            this.panelLicenseInfo.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.Label labelProductInformation;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.PictureBox pictureBoxAppIcon;
        private System.Windows.Forms.Label labelProductTitle;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Panel panelProductInfo;
        private System.Windows.Forms.Label labelRights;
        private System.Windows.Forms.Button buttonCloseTop;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Panel panelLicenseInfo;
        private System.Windows.Forms.Label labelExpiration;
        private System.Windows.Forms.Label labelApps;
        private System.Windows.Forms.Label labelSites;
        private System.Windows.Forms.Label labelLicensedTo;
        private System.Windows.Forms.Label labelLicenseVersion;
        private System.Windows.Forms.Label labelEula;
        private System.Windows.Forms.RichTextBox richTextBoxEula;
    }
}
