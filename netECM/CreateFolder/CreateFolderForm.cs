using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.ProcessExecution;

namespace Velvenor.NetEcm.App.CreateFolder
{
    /// <summary>
    /// Creates an application's folders (Source, Documentation, one Deploy folder per deployment type)
    /// in a site's development directory from the configured templates.
    /// </summary>
    internal partial class CreateFolderForm : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string MultiLanguageTag = "ML";

        private readonly IConfigManager configManager;

        public CreateFolderForm(IConfigManager configManager)
        {
            this.configManager = configManager;

            this.InitializeComponent();
            this.SetLanguage();

            this.comboBoxSite.DisplayMember = "DisplayName";
            this.comboBoxSite.Items.AddRange(configManager.SccmSites.Cast<object>().ToArray());
            this.comboBoxInstallationType.Items.AddRange(new object[] { InstallationType.Physical, InstallationType.Virtual });
            this.comboBoxLanguage.Items.Add(MultiLanguageTag);
            this.comboBoxLanguage.Items.AddRange(configManager.Languages.Cast<object>().ToArray());
            this.comboBoxArchitecture.Items.AddRange(new object[] { Architecture.x99, Architecture.x86, Architecture.x64 });
            this.comboBoxInstallationType.SelectedIndex = 0;
            this.comboBoxLanguage.SelectedIndex = 0;
            this.comboBoxArchitecture.SelectedIndex = 0;
            if (this.comboBoxSite.Items.Count > 0)
            {
                this.comboBoxSite.SelectedIndex = 0;
            }
        }

        private SccmSiteInfo SelectedSite
        {
            get { return (SccmSiteInfo)this.comboBoxSite.SelectedItem; }
        }

        private void SetLanguage()
        {
            this.Text = LanguageManager.GetString(MLExpression.AppButtonCreateFolders);
            this.labelSite.Text = LanguageManager.GetString(MLExpression.SccmSite);
            this.labelRootPath.Text = LanguageManager.GetString(MLExpression.RootPath);
            this.labelManufacturer.Text = LanguageManager.GetString(MLExpression.Manufacturer);
            this.labelProductName.Text = LanguageManager.GetString(MLExpression.ProductName);
            this.labelProductVersion.Text = LanguageManager.GetString(MLExpression.ProductVersion);
            this.labelPackageVersion.Text = LanguageManager.GetString(MLExpression.PackageVersion);
            this.groupBoxDeploymentTypes.Text = LanguageManager.GetString(MLExpression.DeploymentTypes);
            this.labelType.Text = LanguageManager.GetString(MLExpression.Type);
            this.labelLanguage.Text = LanguageManager.GetString(MLExpression.Language);
            this.labelArchitecture.Text = LanguageManager.GetString(MLExpression.Architecture);
            this.labelConfiguration.Text = LanguageManager.GetString(MLExpression.Configuration);
            this.buttonAdd.Text = LanguageManager.GetString(MLExpression.Add);
            this.buttonDelete.Text = LanguageManager.GetString(MLExpression.Delete);
            this.buttonCreate.Text = LanguageManager.GetString(MLExpression.AppButtonCreateFolders);
            this.buttonClose.Text = LanguageManager.GetString(MLExpression.Close);
        }

        private void ShowMessage(string message)
        {
            Log.Info(message);
            this.labelMessage.Text = message;
        }

        private void SiteSelected(object sender, EventArgs e)
        {
            this.textBoxRootPath.Text = this.SelectedSite.DevelopmentDirectory;
            this.comboBoxManufacturer.Items.Clear();
            if (Directory.Exists(this.SelectedSite.DevelopmentDirectory))
            {
                this.comboBoxManufacturer.Items.AddRange(ApplicationStructureHelper.ListManufacturers(this.SelectedSite.DevelopmentDirectory).Cast<object>().ToArray());
            }
        }

        private void ValidateKeyPressed(object sender, KeyPressEventArgs e)
        {
            e.Handled = !InputValidator.IsValidChar(e.KeyChar);
        }

        private void FormatArchitecture(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ArchitectureFormatter.ToString((Architecture)e.ListItem);
        }

        private void AddClicked(object sender, EventArgs e)
        {
            var deploymentType = new DeploymentTypeInfo((InstallationType)this.comboBoxInstallationType.SelectedItem, (string)this.comboBoxLanguage.SelectedItem,
                (Architecture)this.comboBoxArchitecture.SelectedItem, this.textBoxConfiguration.Text.Trim());

            if (this.listBoxDeploymentTypes.Items.Contains(deploymentType))
            {
                this.ShowMessage(LanguageManager.GetString(MLExpression.DeploymentDataAlreadyExists));
                return;
            }

            this.listBoxDeploymentTypes.Items.Add(deploymentType);
            this.ShowMessage(string.Empty);
        }

        private void DeleteClicked(object sender, EventArgs e)
        {
            if (this.listBoxDeploymentTypes.SelectedItem != null)
            {
                this.listBoxDeploymentTypes.Items.Remove(this.listBoxDeploymentTypes.SelectedItem);
            }
        }

        private void CreateClicked(object sender, EventArgs e)
        {
            ProductInfo productInfo;
            string applicationPath;
            try
            {
                productInfo = new ProductInfo(this.comboBoxManufacturer.Text.Trim(), this.textBoxProductName.Text.Trim(),
                    this.textBoxProductVersion.Text.Trim(), this.textBoxPackageVersion.Text.Trim());
                applicationPath = Path.Combine(this.SelectedSite.DevelopmentDirectory, productInfo.Manufacturer, productInfo.Join('_'));
                var createdDirectories = ApplicationStructureHelper.Create(this.SelectedSite.DevelopmentDirectory, productInfo,
                    this.listBoxDeploymentTypes.Items.Cast<DeploymentTypeInfo>(), this.configManager.DocumentationTemplate,
                    this.configManager.DeployTemplatePhysical, this.configManager.DeployTemplateVirtual);

                if (!createdDirectories.Any())
                {
                    this.ShowMessage(LanguageManager.GetString(MLExpression.NoFolderCreated));
                    return;
                }

                this.ShowMessage(LanguageManager.GetString(MLExpression.FoldersSuccessfullyCreated));
                this.SiteSelected(this, EventArgs.Empty);
                this.comboBoxManufacturer.Text = productInfo.Manufacturer;
            }
            catch (Exception ex)
            {
                Log.Error("Creating the application structure failed", ex);
                this.ShowMessage(LanguageManager.GetString(MLExpression.CreateStructureFailed) + ": " + ex.Message);
                return;
            }

            try
            {
                new CommandExecutor().ExecuteCustomCommand(this.SelectedSite.CommandAfterFolderCreated, new AppEnvironment(productInfo, applicationPath));
            }
            catch (Exception ex)
            {
                this.ShowMessage(string.Format(LanguageManager.GetString(MLExpression.CommandAfterFolderCreationFailed), ex.Message));
            }
        }

        private void CloseClicked(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
