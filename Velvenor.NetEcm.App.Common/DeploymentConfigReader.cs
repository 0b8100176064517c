using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Velvenor.NetEcm.App.Common
{

    public static class DeploymentConfigReader
    {
        private const string MultiLanguageTag = "ML";
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static IEnumerable<AbstractDeploymentConfig> Read(string path, IConfigManager configManager, ProductInfo productInfo)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path is null or empty");
            }

            if (configManager == null)
            {
                throw new ArgumentNullException("configManager");
            }

            if (productInfo == null)
            {
                throw new ArgumentNullException("productInfo");
            }

            string[] allDeploymentPaths = Directory.GetDirectories(Path.Combine(path, "Deploy"));
            List<AbstractDeploymentConfig> deploymentConfigs = new List<AbstractDeploymentConfig>();

            foreach (string deploymentPath in allDeploymentPaths)
            {
                DeploymentTypeInfo deploymentTypeInfo = DeploymentTypeInfo.Parse(Path.GetFileName(deploymentPath), '_');
                AbstractDeploymentConfig deploymentConfig = CreateDeploymentConfig(productInfo, deploymentTypeInfo, deploymentPath, configManager);
                deploymentConfigs.Add(deploymentConfig);
            }

            if(deploymentConfigs.Count == 1)
            {
                AbstractDeploymentConfig singleDeploymentConfig = deploymentConfigs.First();

                if (singleDeploymentConfig.Type == DeploymentConfigType.Script
                    || singleDeploymentConfig.Type == DeploymentConfigType.Launcher)
                {
                    if (singleDeploymentConfig.Architecture == Architecture.x86)
                    {
                        (singleDeploymentConfig as ScriptDeploymentConfig).RunProgramAs32BitProcess = true;
                    }
                }
            }

            SetPreselectedRequirements(deploymentConfigs);

            return deploymentConfigs;
        }

        private static ICollection<ReturnCode> MergeReturnCodes(IEnumerable<ReturnCode> returnCodes,
                                                                IEnumerable<ReturnCode> launcherConfigReturnCodes) {
            List<ReturnCode> mergedReturnCodes = returnCodes.ToList();

            foreach (ReturnCode launcherConfigReturnCode in launcherConfigReturnCodes) {

                ReturnCode existingReturnCode = mergedReturnCodes.SingleOrDefault(x => x.Value == launcherConfigReturnCode.Value);

                if (existingReturnCode != null)
                {
                    mergedReturnCodes.Remove(existingReturnCode);
                }
                mergedReturnCodes.Add(launcherConfigReturnCode);
                
            }

            return mergedReturnCodes.OrderBy(x => x.Value).ToList();
        }

        private static AbstractDeploymentConfig CreateLauncherDeploymentConfig(
            LauncherConfiguration launcherConfiguration,
            ProductInfo productInfo,
            DeploymentTypeInfo deploymentTypeInfo,
            IEnumerable<ReturnCode> launcherConfigReturnCodes)
        {
            string installationProgram = @"RunLauncher.exe /install";
            string uninstallProgram = @"RunLauncher.exe /uninstall";
            bool runProgramAs32BitProcess = false;
            RegistryDetectionMethod detectionMethod = new RegistryDetectionMethod(
                    Path.Combine(launcherConfiguration.PathRegistry, string.Join("_", new[] { productInfo.Join('_'), deploymentTypeInfo.Join('_') })), RegistryValueKind.DWord, "Installed", "1");
            ICollection<ReturnCode> returnCodes = MergeReturnCodes(launcherConfiguration.ReturnCodes, launcherConfigReturnCodes);

            ScriptDeploymentConfig scriptDeploymentConfig = new ScriptDeploymentConfig(deploymentTypeInfo, DeploymentConfigType.Launcher)
            {
                InstallationProgram = installationProgram,
                UninstallProgram = uninstallProgram,
                RunProgramAs32BitProcess = runProgramAs32BitProcess,
                DetectionMethod = detectionMethod,
                PersistContentInClientCache = launcherConfiguration.PersistContentInClientCache,
                ReturnCodes = returnCodes,
            };

            return scriptDeploymentConfig;
        }

        private static AbstractDeploymentConfig CreateAppVDeploymentConfig(AppVConfiguration appvConfiguration, DeploymentTypeInfo deploymentTypeInfo, string appvFile)
        {
            return new AppVDeploymentConfig(deploymentTypeInfo)
            {
                AppVFile = appvFile,
                PersistContentInClientCache = appvConfiguration.PersistContentInClientCache,
            };
        }

        private static AbstractDeploymentConfig CreateScriptDeploymentConfig(ScriptConfiguration scriptConfiguration, DeploymentTypeInfo deploymentTypeInfo)
        {
            string installationProgram = string.Empty;
            string uninstallProgram = string.Empty;
            bool runProgramAs32BitProcess = false;
            RegistryDetectionMethod detectionMethod = new RegistryDetectionMethod(string.Empty, RegistryValueKind.String, string.Empty, string.Empty);

            ScriptDeploymentConfig scriptDeploymentConfig = new ScriptDeploymentConfig(deploymentTypeInfo, DeploymentConfigType.Script)
            {
                InstallationProgram = installationProgram,
                UninstallProgram = uninstallProgram,
                RunProgramAs32BitProcess = runProgramAs32BitProcess,
                DetectionMethod = detectionMethod,
                PersistContentInClientCache = scriptConfiguration.PersistContentInClientCache,
                ReturnCodes = scriptConfiguration.ReturnCodes,
            };

            return scriptDeploymentConfig;
        }

        private static AbstractDeploymentConfig CreateDeploymentConfig(ProductInfo productInfo, DeploymentTypeInfo deploymentTypeInfo, string deploymentPath, IConfigManager configManager)
        {
            AbstractDeploymentConfig deploymentConfig = null;
            string launcherConfigFile = Path.Combine(deploymentPath, "launcherConfig.xml");

            if (File.Exists(launcherConfigFile))
            {
                try
                {
                    var launcherConfig = LauncherConfigManager.ReadLauncherConfig(launcherConfigFile);
                    var launcherConfigReturnCodes = launcherConfig.InstallTaskSuccessExitCodes.Union(launcherConfig.UninstallTaskSuccessExitCodes);

                    deploymentConfig = CreateLauncherDeploymentConfig(configManager.LauncherConfiguration, productInfo,  deploymentTypeInfo, launcherConfigReturnCodes);

                    if (!launcherConfig.Metadata.ToString().Equals(deploymentConfig.ToCompareString(productInfo), StringComparison.CurrentCultureIgnoreCase))
                    {
                        deploymentConfig.Warning = LanguageManager.GetString(MLExpression.WarningFolderNotMatchConfig);
                        Log.WarnFormat("DeploymentType {0}: {1}", deploymentTypeInfo.DisplayName, LanguageManager.GetString(MLExpression.WarningFolderNotMatchConfig));
                    }
                }
                catch(Exception ex)
                {
                  Log.Error("Error while reading launcherConfig.xml", ex);
                  throw;
                }
            }
            else 
            {
                string[] appvFiles = Directory.GetFiles(deploymentPath, "*.appv");
                if (appvFiles.Length != 0)
                {
                    deploymentConfig = CreateAppVDeploymentConfig(configManager.AppVConfiguration, deploymentTypeInfo, appvFiles[0]);
                    if (deploymentConfig.InstallationType != InstallationType.Virtual)
                    {
                        deploymentConfig.Warning = LanguageManager.GetString(MLExpression.WarningFolderNotMatchAppVConfig);
                        Log.WarnFormat("DeploymentType {0}: {1}", deploymentTypeInfo.DisplayName, LanguageManager.GetString(MLExpression.WarningFolderNotMatchAppVConfig));
                    }
                }
                else
                {
                    deploymentConfig = CreateScriptDeploymentConfig(configManager.ScriptConfiguration, deploymentTypeInfo);
                }
            }

            return deploymentConfig;
        }

        private static void SetPreselectedRequirements(List<AbstractDeploymentConfig> deploymentConfigs)
        {
            List<DeploymentTypeInfo> deploymentTypes = deploymentConfigs.Select(config => (DeploymentTypeInfo)config).ToList();

            foreach (AbstractDeploymentConfig deploymentConfig in deploymentConfigs)
            {
                SetPreselectedRequirements(deploymentConfig, deploymentTypes);
            }
        }

        private static void SetPreselectedRequirements(AbstractDeploymentConfig deploymentConfig, List<DeploymentTypeInfo> deploymentTypes)
        {
            IEnumerable<DeploymentTypeInfo> relevantDeploymentTypes = GetRelevantDeploymentTypes(deploymentConfig, deploymentTypes);

            SetPreselectedArchitecture(deploymentConfig, relevantDeploymentTypes);
            SetPreselectedLanguage(deploymentConfig, relevantDeploymentTypes);
        }

        private static void SetPreselectedLanguage(AbstractDeploymentConfig deploymentConfig, IEnumerable<DeploymentTypeInfo> relevantDeploymentTypes)
        {
            if (!deploymentConfig.Language.Equals(MultiLanguageTag) && relevantDeploymentTypes.Any(dt => !dt.Language.Equals(deploymentConfig.Language)))
            {
                deploymentConfig.Requirements.Iso639LanguageCodes.Add(deploymentConfig.Language);
            }
        }

        private static void SetPreselectedArchitecture(AbstractDeploymentConfig deploymentConfig, IEnumerable<DeploymentTypeInfo> relevantDeploymentTypes)
        {
            deploymentConfig.Requirements.Architecture = deploymentConfig.Architecture;
            if (deploymentConfig.Architecture == Architecture.x86 && !relevantDeploymentTypes.Any(dt => dt.Language.Equals(deploymentConfig.Language)))
            {
                deploymentConfig.Requirements.Architecture = Architecture.x99;
            }
        }

        private static IEnumerable<DeploymentTypeInfo> GetRelevantDeploymentTypes(AbstractDeploymentConfig deploymentConfig, List<DeploymentTypeInfo> deploymentTypes)
        {
            return deploymentTypes.Where(deploymentType => !deploymentType.DisplayName.Equals(deploymentConfig.DisplayName)
                     && deploymentType.InstallationType == deploymentConfig.InstallationType 
                     && deploymentType.ConfigurationName.Equals(deploymentConfig.ConfigurationName));
        }
    }
}
