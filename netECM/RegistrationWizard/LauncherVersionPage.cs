using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// The launcher versions registered on the site, the setup source (online or a zip on this machine),
    /// the target version read from the zip's name, and the launcher's MSI parameters.
    /// </summary>
    internal partial class LauncherVersionPage : WizardPage
    {
        private readonly Wizard wizard;
        private readonly LauncherRegistrationConfiguration launcher;

        public LauncherVersionPage(Wizard wizard)
        {
            this.wizard = wizard;
            this.launcher = wizard.ConfigManager.LauncherRegistrationConfiguration;

            this.InitializeComponent();
            this.SetLanguage();

            // Without a configured download path the box stays empty, and the online Source is
            // null.
            this.textBoxOnline.Text = this.launcher.ProductVersionDownloadPath == null ? string.Empty : this.launcher.ProductVersionDownloadPath.ToString();
            this.textBoxLicenseKey.Text = this.launcher.LicenseKey;
            this.textBoxLogDirectory.Text = this.launcher.LogDirectory;
            // Joined with single spaces and split on them again in CustomParams, so a parameter
            // containing a space comes back as several parts.
            this.textBoxCustomParams.Text = string.Join(" ", this.launcher.CustomParams ?? Enumerable.Empty<string>());
            // Setting Checked raises CheckedChanged, so SourceChanged sets the initial enabled
            // states and label.
            this.radioButtonOnline.Checked = true;
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.VersionInfo); }
        }

        /// <summary>
        /// The chosen setup zip, or null when there is none.
        /// </summary>
        public Uri Source
        {
            get
            {
                if (this.radioButtonOnline.Checked)
                {
                    return this.launcher.ProductVersionDownloadPath;
                }

                // The file must exist. Taking the full path keeps the Uri absolute, since new Uri
                // throws on a relative path.
                return string.IsNullOrEmpty(this.textBoxFile.Text) || !File.Exists(this.textBoxFile.Text) ? null : new Uri(Path.GetFullPath(this.textBoxFile.Text));
            }
        }

        public string TargetVersion
        {
            // For an online source LocalPath is the URL's path, so the version comes from its file
            // name, e.g. …/Launcher_2.1.0.zip gives 2.1.0.
            get { return this.Source == null ? null : LauncherRegistration.ReadProductVersion(this.Source.LocalPath); }
        }

        public IEnumerable<string> CustomParams
        {
            // Splits on spaces only, dropping empty entries; quotes do not group parts.
            get { return this.textBoxCustomParams.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        public override void EnterPage()
        {
            var registered = this.wizard.Proxy.GetApplicationsByManufacturerAndProductName(this.launcher.LauncherManufacturer, this.launcher.LauncherProductName).Values.ToList();
            this.listBoxRegistered.Items.Clear();
            this.listBoxRegistered.Items.AddRange(registered.Cast<object>().ToArray());
            this.labelNoLauncher.Visible = registered.Count == 0;
            // Refreshes the target version label every time the page is entered.
            this.SourceChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The checks run in order, since the version needs a source and the duplicate check needs
        /// the version.
        /// </summary>
        public override bool LeavePage()
        {
            if (this.Source == null)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoLauncherProductVersionAvailable));
                return false;
            }

            if (this.TargetVersion == null)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.UnableToReadProductVersion));
                return false;
            }

            // Refuses a version whose display name already appears among the registered entries.
            if (this.listBoxRegistered.Items.Contains(LauncherRegistration.LauncherProductInfo(this.launcher, this.TargetVersion).DisplayName))
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.ApplicationAlreadyExists));
                return false;
            }

            return true;
        }

        private void SetLanguage()
        {
            this.labelRegistered.Text = LanguageManager.GetString(MLExpression.RegisteredProductVersion);
            this.labelNoLauncher.Text = LanguageManager.GetString(MLExpression.NoLauncherRegistered);
            this.groupBoxSource.Text = LanguageManager.GetString(MLExpression.LauncherSource);
            this.radioButtonOnline.Text = LanguageManager.GetString(MLExpression.LauncherSourceOnline);
            this.radioButtonFileSystem.Text = LanguageManager.GetString(MLExpression.LauncherSourceFileSystem);
            this.buttonSelectFile.Text = LanguageManager.GetString(MLExpression.SelectFile);
            this.labelTarget.Text = LanguageManager.GetString(MLExpression.TargetProductVersion);
            this.groupBoxMsiParams.Text = LanguageManager.GetString(MLExpression.LauncherMsiParams);
            this.labelLicenseKey.Text = LanguageManager.GetString(MLExpression.LicenseKey);
            this.labelLogDirectory.Text = LanguageManager.GetString(MLExpression.LogDirectory);
            this.labelCustomParams.Text = LanguageManager.GetString(MLExpression.CustomParams);
        }

        private void SourceChanged(object sender, EventArgs e)
        {
            // The file box and its button are only usable while the file system source is chosen.
            this.textBoxFile.Enabled = this.radioButtonFileSystem.Checked;
            this.buttonSelectFile.Enabled = this.radioButtonFileSystem.Checked;
            this.labelTargetVersion.Text = this.Source == null
                ? LanguageManager.GetString(MLExpression.NoLauncherProductVersionAvailable)
                : this.TargetVersion ?? LanguageManager.GetString(MLExpression.UnableToReadProductVersion);
        }

        private void SelectFileClicked(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Zip (*.zip)|*.zip" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBoxFile.Text = dialog.FileName;
                }
            }
        }
    }
}
