/*
 * The start window of GUI mode. Its buttons and the Tools menu each open a modal dialog, either a
 * folder form or the registration wizard in a different mode. All of these share the configuration
 * manager and variable resolver stored at construction. The constructor checks the license once
 * through Program.ReadLicenseInfo: an expired license or too many configured sites leaves the
 * window open with those actions disabled, while a license that cannot be read ends the process
 * with exit code -1. The license data is kept for the About dialog.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App
{
    /// <summary>
    /// This form is the application start form. User can try some shortcuts to
    /// predefined tasks to cover the most common cases concerning the use of
    /// this application.
    /// </summary>
    internal partial class StartForm : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IConfigManager configManager;
        private IProductVariableResolver productVariableResolver;
        
        /// <summary>
        /// Set only in the constructor and kept even when the license is invalid, since About stays
        /// available.
        /// </summary>
        private LicenseInfo licenseInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartForm"/> class
        /// </summary>
        /// <param name="configManager">config manager <see cref="IConfigManager"/></param>
        /// <param name="productVariableResolver">resolver for product variables</param>
        public StartForm(IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            this.configManager = configManager;
            this.productVariableResolver = productVariableResolver;

            // The controls must exist before the caption and texts below are set on them.
            this.InitializeComponent();
            this.SetCaption();

            // The language is switched before SetLanguage so every control text is looked up in
            // the configured language.
            LanguageManager.SetLanguage(configManager.GuiLanguage);
            this.SetLanguage();

            try
            {
                licenseInfo = Program.ReadLicenseInfo(this.configManager.License);
                if (licenseInfo.IsValid)
                {
                    // Uses the same limit as the command-line path: more sites than licensed
                    // disables the actions, while equal counts pass.
                    if (this.configManager.SccmSites.Count() > licenseInfo.IntValueNumSites)
                    {
                        this.DisableControls();
                        MessageBox.Show(LanguageManager.GetString(MLExpression.TooManySccmSitesConfigured),
                            LanguageManager.GetString(MLExpression.ApplicationTitle));
                    }
                }
                else
                {
                    this.DisableControls();
                    MessageBox.Show(LanguageManager.GetString(MLExpression.LicenseExpired),
                        LanguageManager.GetString(MLExpression.ApplicationTitle));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Read license failed", ex);
                MessageBox.Show(LanguageManager.GetString(MLExpression.LicenseError),
                    LanguageManager.GetString(MLExpression.ApplicationTitle), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Exits before the window is ever shown.
                Environment.Exit(-1);
            }
        }

        private void SetCaption()
        {
            var productAttribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));

            // Without a product attribute, the designer's caption stays.
            if (productAttribute == null)
            {
                return;
            }

            this.Text = productAttribute.Product;
        }

        private void DisableControls()
        {
            // The File and Help menus stay enabled, so the user can still exit or open About.
            this.toolsToolStripMenuItem.Enabled = false;
            this.buttonCreateFolders.Enabled = false;
            this.buttonPrepareConfig.Enabled = false;
            this.buttonRegisterApplication.Enabled = false;
            this.buttonAddCollections.Enabled = false;
        }

        private void SetLanguage()
        {
            this.buttonCreateFolders.Text = LanguageManager.GetString(MLExpression.AppButtonCreateFolders);
            this.buttonPrepareConfig.Text = LanguageManager.GetString(MLExpression.PrepareConfig);
            this.buttonRegisterApplication.Text = LanguageManager.GetString(MLExpression.RegistrationApplication);
            this.buttonAddCollections.Text = LanguageManager.GetString(MLExpression.TitleAddCollectionsAndDeployments);

            this.fileToolStripMenuItem.Text = LanguageManager.GetString(MLExpression.FileMenuItem);
            this.exitToolStripMenuItem.Text = LanguageManager.GetString(MLExpression.ExitMenuStripItem);
            this.toolsToolStripMenuItem.Text = LanguageManager.GetString(MLExpression.ToolsMenuItem);
            // The localized text is used as a format string, with the launcher product name as its
            // argument.
            this.registerLauncherToolStripMenuItem.Text = string.Format(LanguageManager.GetString(MLExpression.RegisterLauncherMenuStripItem), this.configManager.LauncherRegistrationConfiguration.LauncherProductName);
            this.helpToolStripMenuItem.Text = LanguageManager.GetString(MLExpression.HelpMenuItem);
            this.aboutToolStripMenuItem.Text = LanguageManager.GetString(MLExpression.AboutMenuStripItem);
        }

        private void CreateFoldersClicked(object sender, EventArgs e)
        {
            // Dialogs shown with ShowDialog are not disposed when closed, so each is disposed by
            // the using block.
            using (Form form = new CreateFolder.CreateFolderForm(this.configManager))
            {
                form.ShowDialog();
            }
        }

        private void PrepareConfigClicked(object sender, EventArgs e)
        {
            // The four wizard handlers differ only in the Mode passed to the wizard.
            using (Form form = new RegistrationWizard.Wizard(RegistrationWizard.Wizard.Mode.PreparePredefinedConfig, this.configManager, this.productVariableResolver))
            {
                form.ShowDialog();
            }
        }

        private void RegisterApplicationClicked(object sender, EventArgs e)
        {
            using (Form form = new RegistrationWizard.Wizard(RegistrationWizard.Wizard.Mode.RegisterApplication, this.configManager, this.productVariableResolver))
            {
                form.ShowDialog();
            }
        }

        private void AddCollectionsClicked(object sender, EventArgs e)
        {
            using (Form form = new RegistrationWizard.Wizard(RegistrationWizard.Wizard.Mode.AddCollections, this.configManager, this.productVariableResolver))
            {
                form.ShowDialog();
            }
        }

        private void RegisterLauncherClicked(object sender, EventArgs e)
        {
            using (Form form = new RegistrationWizard.Wizard(RegistrationWizard.Wizard.Mode.RegisterLauncher, this.configManager, this.productVariableResolver))
            {
                form.ShowDialog();
            }
        }

        private void CloseClicked(object sender, EventArgs e)
        {
            // Closing this main form ends Application.Run in Program, after which Main exits with
            // the success code.
            this.Close();
        }

        private void AboutClicked(object sender, EventArgs e)
        {
            // Receives the license data read at startup, whether it is valid or not.
            using (Form aboutDialog = new AboutForm(this.licenseInfo))
            {
                aboutDialog.ShowDialog();
            }
        }
    }
}
