/*
 * Lets the user pick a manufacturer and then one of its products from the folders under a site
 * directory, and hands that choice to the shared Wizard object when the page is left. EnterPage
 * picks the root folder: the deployment directory when adding collections, the development
 * directory otherwise. It reloads the manufacturer list only when that root has changed. Choosing
 * a manufacturer fills the product list, and choosing a product fills in the application path and
 * the description. LeavePage checks the selection and then, depending on the wizard mode, either
 * reads the application data or fetches the existing application through the proxy.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// Choose an application: the manufacturers in the site's development directory (or, to add collections,
    /// its deployment directory) and their applications.
    /// </summary>
    internal partial class ApplicationPage : WizardPage
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Wizard wizard;
        /// <summary>
        /// Root whose manufacturers are listed right now. EnterPage compares against it to skip a
        /// reload, and the selection handlers build their paths from it.
        /// </summary>
        private string rootPath;

        public ApplicationPage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            this.SetLanguage();

            // The description fields are shown only when registering. LeavePage reads
            // textBoxDescription only in that mode.
            bool withDescription = wizard.WizardMode == Wizard.Mode.RegisterApplication;
            this.labelDescription.Visible = withDescription;
            this.textBoxDescription.Visible = withDescription;
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.SelectApplication); }
        }

        private ProductInfo SelectedProduct
        {
            get { return this.listBoxApplications.SelectedItem as ProductInfo; }
        }

        public override void EnterPage()
        {
            string root = this.wizard.WizardMode == Wizard.Mode.AddCollections ? this.wizard.SccmSite.DeploymentDirectory : this.wizard.SccmSite.DevelopmentDirectory;
            // Re-entering the page with an unchanged root keeps both lists and the current
            // selection as they are.
            if (root == this.rootPath)
            {
                return;
            }

            this.rootPath = root;
            this.comboBoxManufacturer.Items.Clear();
            this.listBoxApplications.Items.Clear();
            // If the root folder is missing, both lists stay empty. Nothing can then be selected,
            // so LeavePage reports an invalid application path.
            if (Directory.Exists(root))
            {
                this.comboBoxManufacturer.Items.AddRange(ApplicationStructureHelper.ListManufacturers(root).Cast<object>().ToArray());
            }
        }

        public override bool LeavePage()
        {
            // This is null when nothing is selected.
            var productInfo = this.SelectedProduct;
            if (productInfo == null)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.InvalidApplicationPath));
                return false;
            }

            // The product and path are stored on the wizard before the mode checks, so they stay
            // set even when the method returns false.
            this.wizard.ProductInfo = productInfo;
            this.wizard.ApplicationPath = this.textBoxApplicationPath.Text;

            switch (this.wizard.WizardMode)
            {
                case Wizard.Mode.RegisterApplication:
                    // Registering refuses a product whose DisplayName already names an application
                    // known to the proxy.
                    if (this.wizard.Proxy.IsApplicationNameExisting(productInfo.DisplayName))
                    {
                        this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.ApplicationAlreadyExists));
                        return false;
                    }

                    try
                    {
                        // Any exception from reading is logged and shown as a no-deployment-types
                        // message, and the page stays open.
                        this.wizard.Data = this.wizard.CreateSteps().ReadApplication(this.wizard.ApplicationPath, this.wizard.ProductVariableResolver);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Reading the application failed", ex);
                        this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoDeploymentTypes));
                        return false;
                    }

                    // The description typed on this page overrides the one read with the
                    // application; this needs Data to be assigned first.
                    this.wizard.Data.ProductInfo.LocalizedDescription = this.textBoxDescription.Text;
                    break;
                case Wizard.Mode.AddCollections:
                    try
                    {
                        // A status message is shown before the lookup; if the lookup fails, the
                        // failure message replaces it.
                        this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.CheckApplicationState));
                        this.wizard.ApplicationInfo = this.wizard.Proxy.GetApplicationByName(productInfo.DisplayName);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Getting the application failed", ex);
                        this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.GettingApplicationFailed));
                        return false;
                    }
                    break;
            }

            // A mode other than the two handled here skips both branches and leaves the page.
            return true;
        }

        private void SetLanguage()
        {
            this.labelManufacturer.Text = LanguageManager.GetString(MLExpression.Manufacturer);
            this.labelApplication.Text = LanguageManager.GetString(MLExpression.Application);
            this.labelApplicationPath.Text = LanguageManager.GetString(MLExpression.ApplicationPath);
            this.labelDescription.Text = LanguageManager.GetString(MLExpression.Description);
        }

        private void ManufacturerSelected(object sender, EventArgs e)
        {
            this.listBoxApplications.Items.Clear();
            // Lists the products of the chosen manufacturer under the current rootPath. The cast
            // expects the selected combo item to be a string.
            this.listBoxApplications.Items.AddRange(ApplicationStructureHelper.ListProductInfos(this.rootPath, (string)this.comboBoxManufacturer.SelectedItem).Cast<object>().ToArray());
        }

        private void ApplicationSelected(object sender, EventArgs e)
        {
            var productInfo = this.SelectedProduct;
            if (productInfo == null)
            {
                return;
            }

            // The path is rootPath, then the product's Manufacturer folder, then the product parts
            // joined with '_'.
            this.textBoxApplicationPath.Text = Path.Combine(this.rootPath, productInfo.Manufacturer, productInfo.Join('_'));
            this.textBoxDescription.Text = this.wizard.ProductVariableResolver.GetLocalizedDescriptionName(productInfo, this.wizard.SccmSite);
            // Clears an earlier message, such as the invalid-path warning from LeavePage.
            this.wizard.ShowMessage(string.Empty);
        }
    }
}
