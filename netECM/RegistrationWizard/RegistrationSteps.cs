using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Microsoft.Win32;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.ProcessExecution;
using Velvenor.NetEcm.App.Sccm;
using CustomRequirement = Velvenor.NetEcm.App.Common.CustomRequirement;
using RegistryDetectionMethod = Velvenor.NetEcm.App.Common.RegistryDetectionMethod;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// The registration steps that the command line and the Register application wizard share:
    /// read the application, copy it, register it on the site, add its collections and deployments.
    /// </summary>
    internal class RegistrationSteps
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string[] CollectionCodes = { "USWR", "USWA", "DSWR", "DSWA" };

        private readonly IConfigManager configManager;
        private readonly SccmSiteInfo site;
        private readonly CommandExecutor commandExecutor = new CommandExecutor();

        public RegistrationSteps(IConfigManager configManager, SccmSiteInfo site)
        {
            this.configManager = configManager;
            this.site = site;
            this.commandExecutor.OnNewState += this.Report;
        }

        public event NewStateDelegate OnNewState;

        /// <summary>
        /// One collection command per collection template of the site, for a collection code such as DSWR
        /// (U user or D device targeted, WR required or WA available software).
        /// </summary>
        public static List<CollectionCommand> GetCollectionCommands(string collectionCode, SccmSiteInfo site, ProductInfo productInfo, ICollectionNameProvider collectionNameProvider)
        {
            string code = CollectionCodes.SingleOrDefault(c => c.Equals(collectionCode, StringComparison.OrdinalIgnoreCase));
            if (code == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid collection code '{0}'", collectionCode));
            }

            var collectionType = code[0] == 'U' ? CollectionType.UserTargeted : CollectionType.DeviceTargeted;
            bool isRequired = code.EndsWith("R", StringComparison.Ordinal);

            return site.CollectionTemplates
                .Select(t => new CollectionCommand(collectionType, isRequired, collectionNameProvider.GetCollectionName(productInfo, collectionType, isRequired, t.Suffix), t.Action, t.NotifyUser, t.WolEnabled))
                .ToList();
        }

        /// <summary>
        /// Step 1: the application of a folder named Manufacturer_Product_Version_PackageVersion, its deployment types
        /// and its localized description; every deployment type gets the configured custom requirements.
        /// </summary>
        public RegistrationData ReadApplication(string applicationPath, ILocalizedDescriptionProvider localizedDescriptionProvider)
        {
            var directory = new DirectoryInfo(applicationPath);
            var productInfo = ProductInfo.Parse(directory.Name, '_', directory.CreationTimeUtc);
            productInfo.LocalizedDescription = localizedDescriptionProvider.GetLocalizedDescriptionName(productInfo, this.site);

            var deploymentConfigs = DeploymentConfigReader.Read(directory.FullName, this.configManager, productInfo).ToList();
            foreach (var deploymentConfig in deploymentConfigs)
            {
                deploymentConfig.Requirements.CustomRequirements = this.configManager.CustomRequirements.Select(r => r.Clone()).ToList();
            }

            return new RegistrationData(directory.FullName, productInfo, deploymentConfigs);
        }

        /// <summary>
        /// Whether a deployment type stops the registration: a warning, or a required custom requirement without an option.
        /// </summary>
        public static bool HasConfigurationError(AbstractDeploymentConfig deploymentConfig)
        {
            return !string.IsNullOrEmpty(deploymentConfig.Warning) || MissesRequiredOption(deploymentConfig);
        }

        /// <summary>
        /// Whether a required custom requirement of the deployment type has no option selected.
        /// </summary>
        public static bool MissesRequiredOption(AbstractDeploymentConfig deploymentConfig)
        {
            return deploymentConfig.Requirements.CustomRequirements.Any(r => r.IsRequired && r.Options.SelectedOption == null);
        }

        public void Connect(SccmProxy proxy)
        {
            if (!proxy.Connected)
            {
                this.Run(LanguageManager.GetString(MLExpression.Connect) + " " + this.site.HostName, NetEcmAppExceptionType.RegisterApplicationFailed, () =>
                {
                    if (!proxy.Connect(this.site.HostName, this.site.UserName, this.site.Password))
                    {
                        throw new InvalidOperationException(LanguageManager.GetString(MLExpression.NoSccmConnection));
                    }
                });
            }
        }

        /// <summary>
        /// Steps 2 to 4: copy, register, add the collections and deployments. Returns the application's model name.
        /// </summary>
        public string Register(SccmProxy proxy, RegistrationData data)
        {
            this.Connect(proxy);
            if (proxy.IsApplicationNameExisting(data.ProductInfo.DisplayName))
            {
                string message = LanguageManager.GetString(MLExpression.ApplicationAlreadyExists) + " " + data.ProductInfo.DisplayName;
                this.Report(ProcessState.Error, message);
                throw new NetEcmAppException(NetEcmAppExceptionType.RegisterApplicationFailed, message, null);
            }

            this.Copy(data);
            string modelName = this.AddApplication(proxy, data);
            this.AddCollections(proxy, data.ProductInfo, modelName, data.CollectionCommands, data.SupersededApplications.Count > 0);
            return modelName;
        }

        /// <summary>
        /// Step 4: creates the chosen new collections and deploys the application to each chosen collection
        /// unless that deployment exists; then the site's command after adding collections. Returns the collections deployed to.
        /// </summary>
        public List<string> AddCollections(SccmProxy proxy, ProductInfo productInfo, string modelName, IEnumerable<CollectionCommand> collectionCommands, bool updateSupersedence)
        {
            this.Connect(proxy);
            var deployed = new List<string>();
            foreach (var command in collectionCommands.Where(c => c.GridActionValue))
            {
                if (command.IsNew)
                {
                    var collectionConfiguration = command.CollectionType == CollectionType.UserTargeted
                        ? this.configManager.UserCollectionConfiguration
                        : this.configManager.DeviceCollectionConfiguration;
                    this.Run(LanguageManager.GetString(MLExpression.CreateCollection) + " " + command.CollectionName, NetEcmAppExceptionType.RegisterApplicationFailed,
                        () => proxy.CreateCollection(command.CollectionName, this.configManager.GetCollectionPath(command.CollectionType, command.IsRequired),
                            productInfo.Manufacturer, (int)command.CollectionType, collectionConfiguration.LimitingCollection));
                }

                if (proxy.IsDeploymentExisting(productInfo.DisplayName, command.CollectionName))
                {
                    this.Report(ProcessState.Completed, LanguageManager.GetString(MLExpression.DeploymentExists) + " " + command.CollectionName);
                    continue;
                }

                this.Run(LanguageManager.GetString(MLExpression.CreateDeploy) + " " + command.CollectionName, NetEcmAppExceptionType.RegisterApplicationFailed,
                    () => proxy.CreateDeployment(command.CollectionName, modelName, productInfo.DisplayName, command.IsRequired, command.NotifyUser,
                        command.WolEnabled, command.Action == CollectionAction.Uninstall, updateSupersedence));
                deployed.Add(command.CollectionName);
            }

            this.ExecuteCommand(this.site.CommandAfterAddingCollection, productInfo);
            return deployed;
        }

        private void Copy(RegistrationData data)
        {
            string message = string.Format(LanguageManager.GetString(MLExpression.CopyDirectory), " " + data.ApplicationPath, " " + this.site.DeploymentDirectory);
            this.Run(message, NetEcmAppExceptionType.CopyFailed,
                () => ApplicationStructureHelper.Copy(data.ApplicationPath, this.site.DeploymentDirectory, data.ProductInfo, data.DeploymentConfigs.ToArray()));
            this.ExecuteCommand(this.site.CommandAfterCopy, data.ProductInfo);
        }

        private string AddApplication(SccmProxy proxy, RegistrationData data)
        {
            var productInfo = data.ProductInfo;
            var applicationData = new ApplicationData(productInfo.ProductName, productInfo.Manufacturer, productInfo.ProductVersion, productInfo.DisplayName,
                productInfo.LocalizedDescription, this.configManager.GuiLanguage.Name, false, data.SupersededApplications);
            var deploymentData = data.DeploymentConfigs.Select(c => this.ToDeploymentData(productInfo, c)).ToArray();

            string modelName = null;
            this.Run(LanguageManager.GetString(MLExpression.RegisterApplicationWithName) + " " + productInfo.DisplayName, NetEcmAppExceptionType.RegisterApplicationFailed,
                () => modelName = proxy.AddApplication(applicationData, null, deploymentData));
            this.Run(LanguageManager.GetString(MLExpression.AssignDPGroup), NetEcmAppExceptionType.RegisterApplicationFailed,
                () => proxy.AssignDistributionPointGroups(modelName, this.site.DistributionPointGroups));
            this.ExecuteCommand(this.site.CommandAfterRegistration, productInfo);
            return modelName;
        }

        /// <summary>
        /// Joins a deployment type of the Common model to the deployment data that the Sccm adapter registers.
        /// </summary>
        internal AbstractDeploymentData ToDeploymentData(ProductInfo productInfo, AbstractDeploymentConfig config)
        {
            string pathContent = Path.Combine(this.DeploymentPath(productInfo), "Deploy", config.Join('_'));
            var requirements = config.Requirements;
            var customRequirements = requirements.CustomRequirements
                .Where(r => r.Options.SelectedOption != null)
                .Select(ToSccmCustomRequirement)
                .ToList();

            var appVConfig = config as AppVDeploymentConfig;
            if (appVConfig != null)
            {
                return new AppVDeploymentData(productInfo.DisplayName, config.DisplayName, (int)requirements.Architecture, (int)requirements.PrimaryDeviceCondition,
                    requirements.Cultures, customRequirements, config.PersistContentInClientCache,
                    Path.Combine(pathContent, Path.GetFileName(appVConfig.AppVFile)), (int)appVConfig.DeploymentOptionFastNetwork);
            }

            var scriptConfig = (ScriptDeploymentConfig)config;
            var exitCodes = new HashSet<SccmExitCode>(scriptConfig.ReturnCodes.Select(r => new SccmExitCode(r.Value, (int)r.CodeType, r.Name, r.Description)));
            var detection = (RegistryDetectionMethod)scriptConfig.DetectionMethod;
            var valueType = detection.ValueKind == RegistryValueKind.DWord || detection.ValueKind == RegistryValueKind.QWord
                ? RegistryValueType.Integer
                : RegistryValueType.String;

            return new ScriptDeploymentData(productInfo.DisplayName, config.DisplayName, (int)requirements.Architecture, (int)requirements.PrimaryDeviceCondition,
                requirements.Cultures, customRequirements, config.PersistContentInClientCache, pathContent, ApplicationStructureHelper.GetFilesInFolder(pathContent),
                scriptConfig.InstallationProgram, scriptConfig.UninstallProgram, scriptConfig.RunProgramAs32BitProcess, exitCodes,
                new Sccm.RegistryDetectionMethod(detection.Key, detection.ValueName, valueType, detection.Value));
        }

        /// <summary>
        /// The application's folder in the site's deployment directory, where Copy puts it.
        /// </summary>
        private string DeploymentPath(ProductInfo productInfo)
        {
            return Path.Combine(this.site.DeploymentDirectory, productInfo.Manufacturer, productInfo.Join('_'));
        }

        private static Sccm.CustomRequirement ToSccmCustomRequirement(CustomRequirement requirement)
        {
            return new Sccm.CustomRequirement
            {
                Name = requirement.Name,
                RegistryHive = requirement.RegistryEntry.Hive,
                RegistryKey = requirement.RegistryEntry.Key,
                RegistryValueName = requirement.RegistryEntry.ValueName,
                Value = requirement.Options.SelectedOption.Value,
                Is64Bit = requirement.Is64Bit
            };
        }

        private void ExecuteCommand(Command command, ProductInfo productInfo)
        {
            if (command == null)
            {
                return;
            }

            this.Run(null, NetEcmAppExceptionType.CustomCommandFailed, () => this.commandExecutor.ExecuteCustomCommand(command, new AppEnvironment(productInfo, this.DeploymentPath(productInfo))),
                string.Format(LanguageManager.GetString(MLExpression.CommandFailed), command.Name));
        }

        /// <summary>
        /// Runs one step: reports it, and on failure reports the cause and stops the steps.
        /// </summary>
        internal void Run(string message, NetEcmAppExceptionType failureType, Action step, string failureMessage = null)
        {
            if (message != null)
            {
                this.Report(ProcessState.Running, message);
            }

            try
            {
                step();
            }
            catch (Exception ex)
            {
                string cause = (failureMessage ?? message) + ": " + ex.Message;
                Log.Error(cause, ex);
                this.Report(ProcessState.Error, cause);
                throw new NetEcmAppException(failureType, cause, ex);
            }

            if (message != null)
            {
                this.Report(ProcessState.Completed, message);
            }
        }

        private void Report(ProcessState state, string message)
        {
            Log.InfoFormat("{0}: {1}", state, message);
            if (this.OnNewState != null)
            {
                this.OnNewState(state, message);
            }
        }
    }
}
