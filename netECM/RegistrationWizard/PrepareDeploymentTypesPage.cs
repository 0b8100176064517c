using System;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// The deployment-type folders of the application's Deploy folder that hold a launcherConfig.xml or whose deploy template
    /// brings one, to choose which to prepare.
    /// </summary>
    internal partial class PrepareDeploymentTypesPage : WizardPage
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Wizard wizard;
        private string loadedPath;

        public PrepareDeploymentTypesPage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            this.labelDeploymentTypes.Text = LanguageManager.GetString(MLExpression.DeploymentTypes);
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.DefineDeploymentTypes); }
        }

        public override void EnterPage()
        {
            if (this.loadedPath == this.wizard.ApplicationPath)
            {
                return;
            }

            this.loadedPath = this.wizard.ApplicationPath;
            this.checkedListBoxDeploymentTypes.Items.Clear();
            try
            {
                var deploymentTypes = Directory.GetDirectories(Path.Combine(this.loadedPath, "Deploy"))
                    .Select(folder => DeploymentTypeInfo.Parse(Path.GetFileName(folder), '_'))
                    .Where(deploymentType => File.Exists(Path.Combine(this.loadedPath, "Deploy", deploymentType.Join('_'), "launcherConfig.xml"))
                        || File.Exists(this.wizard.LauncherConfigTemplate(deploymentType)));
                foreach (var deploymentType in deploymentTypes)
                {
                    this.checkedListBoxDeploymentTypes.Items.Add(deploymentType, true);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Reading the deployment types failed", ex);
                this.wizard.ShowMessage(ex.Message);
            }
        }

        public override bool LeavePage()
        {
            this.wizard.PrepareDeploymentTypes = this.checkedListBoxDeploymentTypes.CheckedItems.Cast<DeploymentTypeInfo>().ToList();
            return true;
        }
    }
}
