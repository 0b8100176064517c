using log4net;
using Microsoft.ConfigurationManagement.ApplicationManagement;
using Microsoft.ConfigurationManagement.DesiredConfigurationManagement;
using Microsoft.ConfigurationManagement.DesiredConfigurationManagement.ExpressionOperators;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions;
using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Rules;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Velvenor.NetEcm.App.Sccm
{
    /// <summary>
    /// Builds script and App-V deployment types, with their supersedence and requirement rules, and
    /// reads deployment types of existing applications.
    /// </summary>
    internal class SccmDeploymentTypeProxy : ISccmDeploymentTypeProxy
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private WqlConnectionManager connection;
        private ISccmGlobalConditionProxy globalConditionProxy;


        public SccmDeploymentTypeProxy(WqlConnectionManager connection, ISccmGlobalConditionProxy globalConditionProxy)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (globalConditionProxy == null)
            {
                throw new ArgumentNullException(nameof(globalConditionProxy));
            }

            this.connection = connection;
            this.globalConditionProxy = globalConditionProxy;
        }

        public IEnumerable<string> GetDeploymentTypesByApplication(string modelName)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Get deployment types for application '{0}'.", modelName);
        
            List<string> resultList = new List<string>();
            string wql = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_DeploymentType WHERE AppModelName ='{0}' AND IsExpired='False'", EscapeWql(modelName));
            Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", wql);
            foreach (WqlResultObject instance in connection.QueryProcessor.ExecuteQuery(wql))
            {
                instance.Get();
                string name = instance["LocalizedDisplayName"].StringValue;
                Log.DebugFormat(CultureInfo.InvariantCulture, "Deployment type '{0}' found.", name);

                // Remove app name in deployment type name
                resultList.Add(name.Substring(name.LastIndexOf('-') + 1).Trim());
            }

            if (resultList.Count == 0)
            {
                Log.Debug("No deployment types found");
            }

            return resultList;
        }

        public string GetDeploymentTypeLogicalNameByApplicationAndName(string modelName, string deploymentTypeName)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Get Logical name for deployment type '{0}'.", deploymentTypeName);
            
            string logicalName = null;
            string wql = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_DeploymentType WHERE AppModelName ='{0}' AND IsExpired='False'", EscapeWql(modelName));
            Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", wql);
            foreach (IResultObject instance in connection.QueryProcessor.ExecuteQuery(wql))
            {
                // The display name must end in " - " plus the deployment type name, compared
                // ordinally and case-sensitively.
                if (instance["LocalizedDisplayName"].StringValue.EndsWith(" - " + deploymentTypeName, StringComparison.Ordinal))
                {
                    // The logical name is the second '/'-separated part of ModelName; "S/L" gives
                    // "L".
                    logicalName = instance["ModelName"].StringValue.Split('/')[1];
                    Log.DebugFormat(CultureInfo.InvariantCulture, "Deployment type found. Logical Name: '{0}'", logicalName);
                    break;
                }
            }

            if (logicalName == null)
            {
                Log.Debug("Deployment type not found.");
            }
            
            return logicalName;
        }

        /// <summary>
        /// Creates the deployment type.
        /// </summary>
        public DeploymentType CreateDeploymentType(Application application, AbstractDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames)
        {
            // Only Script and Appv are supported; any other type throws.
            switch (deploymentData.Type)
            {
                case DeploymentDataType.Script:
                    return CreateScriptDeploymentType(application, deploymentData, supersededAppModelNames);
                case DeploymentDataType.Appv:
                    // The Type value must match the runtime class of deploymentData; otherwise the
                    // "as" casts give null.
                    return CreateAppVDeploymentType(deploymentData as AppVDeploymentData, supersededAppModelNames);
                default:
                    throw new ArgumentException(string.Format("Invalid DeploymentDataType:'{0}'", deploymentData.Type));
            }            
        }

        private DeploymentType CreateScriptDeploymentType(Application application, AbstractDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames)
        {
            var scriptDeploymentData = deploymentData as ScriptDeploymentData;

            Log.DebugFormat(CultureInfo.InvariantCulture, "Add deployment type '{0}'.", deploymentData.Name);
            var newContent = new Content
            {
                Location = scriptDeploymentData.PathContent + "\\",
                Files = scriptDeploymentData.Files.ToList(),
                PinOnClient = deploymentData.PersistContentInClientCache,
                PeerCache = false,
                FallbackToUnprotectedDP = false,
                OnFastNetwork = ContentHandlingMode.Download,
                OnSlowNetwork = ContentHandlingMode.DoNothing
            };

            var newInstaller = new ScriptInstaller();
            newInstaller.InstallCommandLine = scriptDeploymentData.InstallationProgram;
            Log.DebugFormat(CultureInfo.InvariantCulture, "InstallCommandLine='{0}'", scriptDeploymentData.InstallationProgram);
            newInstaller.InstallFolder = string.Empty;
            newInstaller.UninstallCommandLine = scriptDeploymentData.UninstallProgram;
            Log.DebugFormat(CultureInfo.InvariantCulture, "UninstallCommandLine='{0}'", scriptDeploymentData.UninstallProgram);
            newInstaller.UninstallFolder = string.Empty;
            newInstaller.ProductCode = string.Empty;
            newInstaller.RedirectCommandLine = scriptDeploymentData.RunProgramAs32BitProcess;
            Log.DebugFormat(CultureInfo.InvariantCulture, "RunProgramAs32BitProcess='{0}'", scriptDeploymentData.RunProgramAs32BitProcess);
            newInstaller.ExitCodes = scriptDeploymentData.ExitCodes.ToList();

            newInstaller.Contents.Add(newContent);
            // InstallContent refers to the same Content instance added to Contents above.
            newInstaller.InstallContent = new ContentRef(newContent);
            newInstaller.ExecutionContext = ExecutionContext.System;
            newInstaller.UserInteractionMode = UserInteractionMode.Hidden;
            newInstaller.DetectionMethod = DetectionMethod.Enhanced;

            var enhancedDetectionMethod = new EnhancedDetectionMethod();
            // Only registry detection is handled; any other detection object makes this cast give
            // null.
            RegistryDetectionMethod detection = scriptDeploymentData.DetectionMethod as RegistryDetectionMethod;
            var dataType = ConvertToDataType(detection.ValueType);
            // The value is read from HKLM in the 64-bit registry view.
            RegistrySetting setting = new RegistrySetting(null);
            setting.RootKey = RegistryRootKey.LocalMachine;
            setting.Key = detection.Key;
            Log.DebugFormat(CultureInfo.InvariantCulture, "Detection methode key='{0}'", detection.Key);
            setting.Is64Bit = true;
            setting.ValueName = detection.ValueName;
            Log.DebugFormat(CultureInfo.InvariantCulture, "Detection methode value name='{0}'", detection.ValueName);
            setting.CreateMissingPath = true;
            setting.SettingDataType = dataType;
            Log.DebugFormat(CultureInfo.InvariantCulture, "DataType='{0}'", dataType);

            enhancedDetectionMethod.Settings.Add(setting);

            var constantValue = new ConstantValue(detection.Value, dataType);
            // The reference is built from the application's Scope, Name and Version, so these must
            // be set before this method runs. A null Version becomes 0.
            var settingReference = new SettingReference(
                                   application.Scope,
                                   application.Name,
                                   application.Version.GetValueOrDefault(),
                                   setting.LogicalName,
                                   setting.SettingDataType,
                                   setting.SourceType,
                                   false);

            settingReference.MethodType = ConfigurationItemSettingMethodType.Value;

            var operands = new CustomCollection<ExpressionBase>();
            operands.Add(settingReference);
            operands.Add(constantValue);

            // The deployment type is detected as installed when the registry value equals
            // detection.Value.
            var expression = new Expression(ExpressionOperator.IsEquals, operands);

            var newDeploymentType = new DeploymentType(newInstaller, "Script", "Native")
            {
                Title = deploymentData.Name
            };

            // Supersedence
            CreateSupersedence(deploymentData, supersededAppModelNames, newDeploymentType);

            // Requirements
            CreateRequirements(deploymentData, newDeploymentType);

            // The rule id uses the deployment type's Name, so the deployment type must be created
            // before the rule.
            var rule = new Rule(application.Scope + "/" + newDeploymentType.Name, NoncomplianceSeverity.Information, null, expression);
            rule.Annotation = new Annotation();
            enhancedDetectionMethod.Rule = rule;

            newInstaller.EnhancedDetectionMethod = enhancedDetectionMethod;
            return newDeploymentType;
        }

        private DeploymentType CreateAppVDeploymentType(AppVDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames)
        {

            Log.DebugFormat(CultureInfo.InvariantCulture, "Add deployment type '{0}'.", deploymentData.Name);
            DeploymentType deploymentType = new AppV5xContentImporter().CreateDeploymentType(deploymentData.AppVFile);
            deploymentType.Title = deploymentData.Name;

            // The App-V importer output is assumed to have its content at index 0.
            deploymentType.Installer.Contents[0].PinOnClient = deploymentData.PersistContentInClientCache;
            deploymentType.Installer.Contents[0].PeerCache = false;
            // Unlike the script type, the fast-network content mode comes from the deployment
            // data.
            deploymentType.Installer.Contents[0].OnFastNetwork = deploymentData.ContentHandlingMode;
            deploymentType.Installer.Contents[0].OnSlowNetwork = ContentHandlingMode.DoNothing;
            deploymentType.Installer.Contents[0].FallbackToUnprotectedDP = false;

            // Supersedence
            CreateSupersedence(deploymentData, supersededAppModelNames, deploymentType);

            // Requirements
            CreateRequirements(deploymentData, deploymentType);

            return deploymentType;
        }

        private void CreateSupersedence(AbstractDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames, DeploymentType deploymentType)
        {
            // Each key is an application model name in "scope/logical name" form, and its value is
            // the uninstall flag for the superseded deployment type.
            foreach (var supersedence in supersededAppModelNames)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Add superseded application '{0}'.", supersedence.Key);

                var keySplit = supersedence.Key.Split('/');
                // A superseded application is skipped silently when it has no non-expired
                // deployment type ending in the same deployment type name.
                var oldDTLogicalName = GetDeploymentTypeLogicalNameByApplicationAndName(supersedence.Key, deploymentData.DeploymentTypeName);
                if (oldDTLogicalName == null)
                {
                    continue;
                }

                deploymentType.Supersedes.Add(CreateSupersedenceRule(keySplit[0], keySplit[1], oldDTLogicalName, supersedence.Value));
            }
        }

        private DeploymentTypeRule CreateSupersedenceRule(string oldApplicationScopeId, string oldApplicationLogicalName, string oldDeploymentTypeLogicalName, bool uninstall)
        {
            // Revision 1 is used for both the old application and its deployment type, and the old
            // deployment type's desired state is Prohibited.
            var expression = new DeploymentTypeIntentExpression(
                oldApplicationScopeId,
                oldApplicationLogicalName,
                1,
                oldApplicationScopeId,
                oldDeploymentTypeLogicalName,
                1,
                DeploymentTypeDesiredState.Prohibited,
                uninstall);

            return new DeploymentTypeRule(Utilities.NewObjectId(typeof(DeploymentTypeRule)), NoncomplianceSeverity.None, expression);
        }

        private void CreateRequirements(AbstractDeploymentData deploymentData, DeploymentType deploymentType)
        {
            // AllDevices adds no primary device rule.
            if (deploymentData.ReqPrimaryDevice != PrimaryDeviceCondition.AllDevices)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Create primary device condition.");
                deploymentType.Requirements.Add(globalConditionProxy.CreatePrimaryDeviceRule(deploymentData.ReqPrimaryDevice == PrimaryDeviceCondition.IsPrimaryDevice));
            }

            // An empty language list adds no language rule.
            if (deploymentData.ReqLanguages.Count() > 0)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Create language condition.");
                deploymentType.Requirements.Add(globalConditionProxy.CreateOSLanguageRule(deploymentData.ReqLanguages.ToList()));
            }

            // Architecture.x99 adds no architecture rule.
            if (deploymentData.ReqArchitecture != Architecture.x99)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Create architecture condition.");
                deploymentType.Requirements.Add(globalConditionProxy.CreateOSArchitectureRule(deploymentData.ReqArchitecture));
            }

            foreach (var requirement in deploymentData.ReqCustomRequirements)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Create custom requirement conditions.");
                deploymentType.Requirements.Add(globalConditionProxy.CreateCustomRequirementRule(requirement));
            }
        }

        private Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions.DataType ConvertToDataType(RegistryValueType valueType)
        {
            // Integer maps to Int64; every other value, including String, maps to String.
            switch (valueType)
            {
                case RegistryValueType.String:
                    return Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions.DataType.String;
                case RegistryValueType.Integer:
                    return Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions.DataType.Int64;
                default:
                    return Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions.DataType.String;
            }
          
        }      

        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
