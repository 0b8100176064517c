using System;
using System.Collections.Generic;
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

        public Wizard(Mode mode, IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            this.WizardMode = mode;
            this.ConfigManager = configManager;
            this.ProductVariableResolver = productVariableResolver;

            this.InitializeComponent();
            this.SetLanguage();

            this.pages.Add(new SitePage(this));
            foreach (var page in this.pages)
            {
                page.Dock = DockStyle.Fill;
            }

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
            this.buttonBack.Enabled = index > 0;
            this.buttonNext.Text = LanguageManager.GetString(index == this.pages.Count - 1 ? MLExpression.Finish : MLExpression.Next);
            this.CurrentPage.EnterPage();
        }

        private void NextClicked(object sender, EventArgs e)
        {
            if (!this.CurrentPage.LeavePage())
            {
                return;
            }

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
