using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.Sccm;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// Wizard of the start form's jobs: the site page that every mode shares, then the mode's pages.
    /// </summary>
    internal partial class Wizard : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<WizardPage> pages = new List<WizardPage>();
        private int currentPage;

        public enum Mode
        {
            PreparePredefinedConfig,
            RegisterApplication,
            AddCollections,
            RegisterLauncher
        }

        /// <summary>
        /// Pages are built once here, so each keeps its state as the user moves back and forth.
        /// Every mode ends with a RunPage.
        /// </summary>
        public Wizard(Mode mode, IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            this.WizardMode = mode;
            this.ConfigManager = configManager;
            this.ProductVariableResolver = productVariableResolver;

            this.InitializeComponent();
            this.SetLanguage();

            // The site page is index 0 in every mode.
            this.pages.Add(new SitePage(this));
            switch (mode)
            {
                case Mode.PreparePredefinedConfig:
                    this.pages.Add(new ApplicationPage(this));
                    this.pages.Add(new PrepareDeploymentTypesPage(this));
                    this.pages.Add(new RunPage(this.PrepareConfigs, MLExpression.Finish, MLExpression.Error));
                    break;
                case Mode.RegisterApplication:
                    this.pages.Add(new ApplicationPage(this));
                    this.pages.Add(new DeploymentTypesPage(this));
                    this.pages.Add(new CollectionPage(this));
                    this.pages.Add(new SupersedencePage(this));
                    this.pages.Add(new SummaryPage(this));
                    this.pages.Add(new RunPage(this.RegisterApplication, MLExpression.RegisterComplete, MLExpression.RegisterFailed));
                    break;
                case Mode.RegisterLauncher:
                    var versionPage = new LauncherVersionPage(this);
                    this.pages.Add(versionPage);
                    // The lambda reads the version page's fields when it is invoked, not now, so
                    // it sees what the user entered.
                    this.pages.Add(new RunPage(report => new LauncherRegistration(this.ConfigManager, this.SccmSite, this.ProductVariableResolver).Register(this.Proxy,
                        versionPage.Source, versionPage.TargetVersion, versionPage.textBoxLicenseKey.Text, versionPage.textBoxLogDirectory.Text, versionPage.CustomParams, report),
                        MLExpression.RegisterComplete, MLExpression.RegisterFailed));
                    break;
                case Mode.AddCollections:
                    this.pages.Add(new ApplicationPage(this));
                    this.pages.Add(new CollectionPage(this));
                    this.pages.Add(new RunPage(this.AddCollections, MLExpression.AddingCollectionsDeploymentsCompleted, MLExpression.AddingCollectionsDeploymentsFailed));
                    break;
            }

            // Fill makes each page take the whole panel, which is anchored to all four sides of
            // the form.
            foreach (var page in this.pages)
            {
                page.Dock = DockStyle.Fill;
            }

            // Runs the site page's EnterPage before the form is shown.
            this.ShowPage(0);
        }

        public Mode WizardMode { get; private set; }

        public IConfigManager ConfigManager { get; private set; }

        public IProductVariableResolver ProductVariableResolver { get; private set; }

        /// <summary>
        /// The site chosen on the site page, and the connection to it.
        /// </summary>
        public SccmSiteInfo SccmSite { get; set; }

        public SccmProxy Proxy { get; set; }

        /// <summary>
        /// The application chosen on the application page: its product info and folder.
        /// </summary>
        public ProductInfo ProductInfo { get; set; }

        public string ApplicationPath { get; set; }

        /// <summary>
        /// What the Register application pages collect.
        /// </summary>
        public RegistrationData Data { get; set; }

        /// <summary>
        /// The registered application that collections are added to.
        /// </summary>
        public ApplicationInfo ApplicationInfo { get; set; }

        public List<CollectionCommand> CollectionCommands { get; set; }

        /// <summary>
        /// The applications chosen on the supersedence page.
        /// </summary>
        public List<Supersede> Supersedes { get; set; }

        public List<DeploymentTypeInfo> PrepareDeploymentTypes { get; set; }

        internal WizardPage CurrentPage
        {
            get { return this.pages[this.currentPage]; }
        }

        /// <summary>
        /// Shows a message of the current page, such as why it can't be left.
        /// </summary>
        public void ShowMessage(string message)
        {
            Log.Info(message);
            this.labelMessage.Text = message;
        }

        public RegistrationSteps CreateSteps()
        {
            return new RegistrationSteps(this.ConfigManager, this.SccmSite);
        }

        /// <summary>
        /// The launcherConfig.xml of the deploy template of a deployment type's installation type.
        /// </summary>
        public string LauncherConfigTemplate(DeploymentTypeInfo deploymentType)
        {
            // Every installation type other than Physical takes the virtual template.
            string template = deploymentType.InstallationType == InstallationType.Physical ? this.ConfigManager.DeployTemplatePhysical : this.ConfigManager.DeployTemplateVirtual;
            return Path.Combine(template, "launcherConfig.xml");
        }

        private string RegisterApplication(NewStateDelegate report)
        {
            var steps = this.CreateSteps();
            steps.OnNewState += report;
            // Data carries the wizard's collection commands into Register.
            this.Data.CollectionCommands = this.CollectionCommands;
            steps.Register(this.Proxy, this.Data);
            return this.Data.ProductInfo.DisplayName;
        }

        private string AddCollections(NewStateDelegate report)
        {
            var steps = this.CreateSteps();
            steps.OnNewState += report;
            var deployed = steps.AddCollections(this.Proxy, this.ProductInfo, this.ApplicationInfo.ModelName, this.CollectionCommands, this.ApplicationInfo.IsSuperseding);
            return string.Join(Environment.NewLine, new[]
            {
                LanguageManager.GetString(MLExpression.NewCollections) + ": " + string.Join(", ", this.CollectionCommands.Where(c => c.IsNew && c.CreateCollection).Select(c => c.CollectionName)),
                LanguageManager.GetString(MLExpression.NewDeployments) + ": " + string.Join(", ", deployed)
            });
        }

        /// <summary>
        /// Gives each chosen deployment-type folder a launcherConfig.xml (from the deploy template of its installation type
        /// where it has none) with the application's metadata, and shows what is read back.
        /// </summary>
        private string PrepareConfigs(NewStateDelegate report)
        {
            var results = new List<string>();
            bool failed = false;
            foreach (var deploymentType in this.PrepareDeploymentTypes)
            {
                // The folder is ApplicationPath\Deploy\ plus the deployment type joined with '_'.
                string folder = Path.Combine(this.ApplicationPath, "Deploy", deploymentType.Join('_'));
                string file = Path.Combine(folder, "launcherConfig.xml");
                report(ProcessState.Running, folder);
                try
                {
                    // An existing launcherConfig.xml is kept and only a missing one is copied from
                    // the template. Both are then modified the same way.
                    if (!File.Exists(file))
                    {
                        File.Copy(this.LauncherConfigTemplate(deploymentType), file);
                    }

                    LauncherConfigManager.ModifyLauncherConfigTemplate(this.ProductInfo, deploymentType, folder);
                    var launcherConfig = LauncherConfigManager.ReadLauncherConfig(file);
                    // {6}, the exit-code label, is used twice, e.g. "DT1: meta | Install ExitCode:
                    // 0,3010 | Uninstall ExitCode: 0".
                    results.Add(string.Format("{0}: {1} | {2} {6}: {3} | {4} {6}: {5}", deploymentType.DisplayName, launcherConfig.Metadata,
                        LanguageManager.GetString(MLExpression.InstallProgram), string.Join(",", launcherConfig.InstallTaskSuccessExitCodes.Select(c => c.Value)),
                        LanguageManager.GetString(MLExpression.UninstallProgram), string.Join(",", launcherConfig.UninstallTaskSuccessExitCodes.Select(c => c.Value)),
                        LanguageManager.GetString(MLExpression.ExitCode)));
                    report(ProcessState.Completed, folder);
                }
                catch (Exception ex)
                {
                    Log.Error("Preparing " + file + " failed", ex);
                    results.Add(deploymentType.DisplayName + ": " + LanguageManager.GetString(MLExpression.Error) + ": " + ex.Message);
                    report(ProcessState.Error, folder + ": " + ex.Message);
                    failed = true;
                }
            }

            string result = string.Join(Environment.NewLine, results);
            // Thrown only after the loop, so the message lists the outcome of every type, not just
            // the failures.
            if (failed)
            {
                throw new NetEcmAppException(result);
            }

            return result;
        }

        private void SetLanguage()
        {
            switch (this.WizardMode)
            {
                case Mode.PreparePredefinedConfig:
                    this.Text = LanguageManager.GetString(MLExpression.PrepareConfig);
                    break;
                case Mode.RegisterApplication:
                    this.Text = LanguageManager.GetString(MLExpression.RegistrationApplication);
                    break;
                case Mode.AddCollections:
                    this.Text = LanguageManager.GetString(MLExpression.TitleAddCollectionsAndDeployments);
                    break;
                case Mode.RegisterLauncher:
                    this.Text = LanguageManager.GetString(MLExpression.RegisterLauncherMenuStripItem);
                    break;
            }

            this.buttonBack.Text = LanguageManager.GetString(MLExpression.Back);
            this.buttonCancel.Text = LanguageManager.GetString(MLExpression.Cancel);
        }

        private void ShowPage(int index)
        {
            this.currentPage = index;
            this.panelPage.Controls.Clear();
            this.panelPage.Controls.Add(this.CurrentPage);
            this.labelTitle.Text = this.CurrentPage.Title;
            this.labelMessage.Text = string.Empty;
            bool running = this.CurrentPage is RunPage;
            // The page before the run page and the last page label Next as Finish. The run page
            // labels it Close.
            bool beforeRun = index + 1 < this.pages.Count && this.pages[index + 1] is RunPage;
            // Back and Cancel are off on the run page. Back is also off on the first page, which
            // keeps BackClicked's index at least 0.
            this.buttonBack.Enabled = index > 0 && !running;
            this.buttonCancel.Enabled = !running;
            this.buttonNext.Text = LanguageManager.GetString(running ? MLExpression.Close : beforeRun || index == this.pages.Count - 1 ? MLExpression.Finish : MLExpression.Next);
            // Called last, after the page is placed and the message cleared, so a message that
            // EnterPage shows stays visible.
            this.CurrentPage.EnterPage();
        }

        private void NextClicked(object sender, EventArgs e)
        {
            // LeavePage runs only on Next. Back skips it, so a page's checks and saving do not run
            // when going back.
            if (!this.CurrentPage.LeavePage())
            {
                return;
            }

            // Next on the last page, the run page, closes the wizard with OK.
            if (this.currentPage == this.pages.Count - 1)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            this.ShowPage(this.currentPage + 1);
        }

        private void BackClicked(object sender, EventArgs e)
        {
            this.ShowPage(this.currentPage - 1);
        }

        private void CancelClicked(object sender, EventArgs e)
        {
            if (MessageBox.Show(LanguageManager.GetString(MLExpression.CancelQuestion), LanguageManager.GetString(MLExpression.CancelHeader),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Log.Info(LanguageManager.GetString(MLExpression.WizardCanceled));
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Disposes the connection however the form closes. Setting it to null keeps a second close
        /// from disposing it again.
        /// </summary>
        private void WizardClosed(object sender, FormClosedEventArgs e)
        {
            if (this.Proxy != null)
            {
                this.Proxy.Dispose();
                this.Proxy = null;
            }
        }
    }
}
