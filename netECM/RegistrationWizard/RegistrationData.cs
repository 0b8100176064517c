using System.Collections.Generic;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// What a registration needs: the application, its deployment types, the collections and the superseded applications.
    /// </summary>
    internal class RegistrationData
    {
        public RegistrationData(string applicationPath, ProductInfo productInfo, List<AbstractDeploymentConfig> deploymentConfigs)
        {
            this.ApplicationPath = applicationPath;
            this.ProductInfo = productInfo;
            this.DeploymentConfigs = deploymentConfigs;
            this.CollectionCommands = new List<CollectionCommand>();
            this.SupersededApplications = new Dictionary<string, bool>();
        }

        public string ApplicationPath { get; private set; }

        public ProductInfo ProductInfo { get; private set; }

        public List<AbstractDeploymentConfig> DeploymentConfigs { get; private set; }

        public List<CollectionCommand> CollectionCommands { get; set; }

        /// <summary>
        /// Model names of the superseded applications, with whether each is uninstalled.
        /// </summary>
        public IDictionary<string, bool> SupersededApplications { get; set; }
    }
}
