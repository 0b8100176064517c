using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.IO;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.Config;

namespace Velvenor.NetEcm.App
{
    /// <summary>
    /// Reads the netEcmConfiguration section of the executable's config file and turns it into an
    /// IConfigManager. Every validation failure surfaces as a ConfigurationErrorsException.
    /// </summary>
    internal class ConfigReader
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private NetEcmConfigurationSection _configurationSection = null;

        /// <summary>
        /// ReadConfigurationFile must run first, because every later step reads
        /// _configurationSection. The order of the checks decides which error is reported first:
        /// the license key before the templates, the templates before the sites.
        /// </summary>
        public IConfigManager ReadConfig()
        {
            ReadConfigurationFile();
            string strLicenseKey = ValidateStringElement(_configurationSection.License.Key, "license", "key");
            string strDocumentationTemplate = ValidateRequiredPathElement(_configurationSection.DocumentationTemplate.Name, "documentationTemplate");
            string strDeployTemplatePhysical = ValidateRequiredPathElement(_configurationSection.DeployTemplatePhysical.Name, "deployTemplatePhysical");
            string strDeployTemplateVirtual = ValidateOptionalPathElement(_configurationSection.DeployTemplateVirtual.Name, "deployTemplateVirtual");
            CultureInfo guiLanguage = ValidateCultureInfoElement(_configurationSection.Gui.Language.Name, "language");
            IEnumerable<string> languages = ValidateLanguageConfigElementCollection(_configurationSection.Languages, "languages");
            CollectionConfiguration usrCollectionTemplate = ValidateCollectionTemplateElement(_configurationSection.GlobalCollectionConfiguration.UserCollectionTemplate, "userCollectionTemplate");
            CollectionConfiguration devCollectionTemplate = ValidateCollectionTemplateElement(_configurationSection.GlobalCollectionConfiguration.DeviceCollectionTemplate, "deviceCollectionTemplate");
            IEnumerable<SccmSiteInfo> sccmSites = ValidateSccmSiteConfigElementCollection(_configurationSection.SccmSites, "sccmSites");
            
            HashSet<CustomRequirement> customRequirements = ValidateCustomRequirementConfigElementCollection(_configurationSection.CustomRequirements, "customRequirements");
            LauncherConfiguration launcherConfiguration = CreateLauncherConfiguration(_configurationSection.LauncherConfiguration);
            ScriptConfiguration scriptConfiguration = CreateScriptConfiguration(_configurationSection.ScriptConfiguration);
            CollectionDialogConfiguration collectionDialogConfiguration = CreateCollectionDialogConfiguration(_configurationSection.CollectionDialogConfiguration);
            MsiConfiguration msiConfiguration = CreateMsiConfiguration(_configurationSection.MsiConfiguration);
            AppVConfiguration appvConfiguration = CreateAppVConfiguration(_configurationSection.AppVConfiguration);
            // The launcher element is passed as well, because the registry path of the
            // registration comes from the launcher configuration.
            LauncherRegistrationConfiguration launcherRegistrationConfiguration = CreateLauncherRegistrationConfiguration(_configurationSection.LauncherRegistrationConfiguration, 
                _configurationSection.LauncherConfiguration);
            return new ConfigManager(sccmSites, languages, customRequirements,
                launcherConfiguration, scriptConfiguration, msiConfiguration, appvConfiguration,
                strDocumentationTemplate, strDeployTemplatePhysical, strDeployTemplateVirtual, strLicenseKey, guiLanguage, usrCollectionTemplate,
                devCollectionTemplate, launcherRegistrationConfiguration, collectionDialogConfiguration);
        }

        public void ReadConfigurationFile()
        {
            Configuration config = null;
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch(ConfigurationErrorsException e)
            {
                Log.WarnFormat("Error on reading configuration file: {0}", e.Message);
                Log.Debug(e);
                // The detailed message only goes to the log. Callers see a generic message.
                throw new ConfigurationErrorsException("Unknown Error on reading configuration file.");
            }

            // The as-cast gives null both when the section is missing and when it has another
            // type, so both cases end in the same error.
            _configurationSection = config.GetSection("netEcmConfiguration") as NetEcmConfigurationSection;
            if(_configurationSection == null)
            {
                Log.Warn("Expected Configuration Section 'netEcmConfiguration' does not exist in app.config.");
                throw new ConfigurationErrorsException("Unknown Error on reading netECM Configuration section.");
            }
        }

        private static AppVConfiguration CreateAppVConfiguration(AppVConfigurationConfigElement appvConfiguration)
        {
            // This dereferences .Value directly, so these sub-elements must be present in the
            // section.
            return new AppVConfiguration(appvConfiguration.PersistContentInClientCache.Value);
        }

        private static LauncherConfiguration CreateLauncherConfiguration(LauncherConfigurationConfigElement launcherConfiguration)
        {
            List<ReturnCode> returnCodes = new List<ReturnCode>();
            foreach(ReturnCodeConfigElement returnCodeElement in launcherConfiguration.ReturnCodes)
            {
                returnCodes.Add(new ReturnCode(returnCodeElement.Value, returnCodeElement.CodeType, returnCodeElement.Name, returnCodeElement.Description));
            }

            return new LauncherConfiguration(launcherConfiguration.PersistContentInClientCache.Value, launcherConfiguration.PathRegistry.Value, returnCodes);
        }

        private static ScriptConfiguration CreateScriptConfiguration(ScriptConfigurationConfigElement scriptConfiguration)
        {
            List<ReturnCode> returnCodes = new List<ReturnCode>();
            foreach(ReturnCodeConfigElement returnCodeElement in scriptConfiguration.ReturnCodes)
            {
                returnCodes.Add(new ReturnCode(returnCodeElement.Value, returnCodeElement.CodeType, returnCodeElement.Name, returnCodeElement.Description));
            }

            return new ScriptConfiguration(scriptConfiguration.PersistContentInClientCache.Value, returnCodes);
        }

        private static CollectionDialogConfiguration CreateCollectionDialogConfiguration(CollectionDialogConfigurationConfigElement configElement)
        {
            return new CollectionDialogConfiguration(configElement.SoftwareRequired.Value, configElement.UserTargeted.Value, configElement.PerformListCollection.Value);
        }

        private static MsiConfiguration CreateMsiConfiguration(MsiConfigurationConfigElement msiConfiguration)
        {
            List<ReturnCode> returnCodes = new List<ReturnCode>();
            foreach (ReturnCodeConfigElement returnCodeElement in msiConfiguration.ReturnCodes)
            {
                returnCodes.Add(new ReturnCode(returnCodeElement.Value, returnCodeElement.CodeType, returnCodeElement.Name, returnCodeElement.Description));
            }

            return new MsiConfiguration(returnCodes);
        }

        private static LauncherRegistrationConfiguration CreateLauncherRegistrationConfiguration(LauncherRegistrationConfigElement launcherRegistrationConfiguration,
            LauncherConfigurationConfigElement launcherConfiguration)
        {
            var manufacturer = launcherRegistrationConfiguration.ManufacturerName.Value;
            var productName = launcherRegistrationConfiguration.ProductName.Value;
            var productVersionDownloadPath = launcherRegistrationConfiguration.ProductVersionDownloadPath.Value;
            var workDirectory = launcherRegistrationConfiguration.WorkDirectory.Value;
            var licenseKey = launcherRegistrationConfiguration.LicenseKey.Value;
            var logDirectory = launcherRegistrationConfiguration.LogDirectory.Value;
            // Select is lazy, so the custom parameters are read from the configuration element
            // again each time CustomParams is enumerated.
            var customParameters = launcherRegistrationConfiguration.CustomParameters.Cast<CustomParameterConfigElement>().Select(x => x.Value);
            var pathRegistry = launcherConfiguration.PathRegistry.Value;
            var collectionCode = launcherRegistrationConfiguration.CollectionCode.Value;

            if (string.IsNullOrEmpty(manufacturer))
            {
                throw new ConfigurationErrorsException("ManufacturerName.Value required");

            }
            if (string.IsNullOrEmpty(productName))
            {
                throw new ConfigurationErrorsException("ProductName.Value required");

            }
            if (string.IsNullOrEmpty(productVersionDownloadPath))
            {
                throw new ConfigurationErrorsException("ProductVersionDownloadPath.Value required");
            }

            Uri uriProductVersionDownloadPath;
            try
            {
                // The Uri constructor needs an absolute URI. A relative path or malformed text is
                // reported as an invalid productVersionDownloadPath.
                uriProductVersionDownloadPath = new Uri(productVersionDownloadPath);
            }
            catch (Exception)
            {
                throw new ConfigurationErrorsException($"Invalid productVersionDownloadPath '{productVersionDownloadPath}'");
            }

            // An empty work directory falls back to "Work" beside this assembly. For example,
            // C:\Tools\netECM.exe gives C:\Tools\Work.
            if (string.IsNullOrEmpty(workDirectory))
            {
                var assemblyPath = Assembly.GetExecutingAssembly().Location;
                workDirectory = Path.Combine(Path.GetDirectoryName(assemblyPath), "Work");
            }

            if (string.IsNullOrEmpty(pathRegistry))
            {
                throw new ConfigurationErrorsException("PathRegistry.Value required");
            }

            if (string.IsNullOrEmpty(collectionCode))
            {
                throw new ConfigurationErrorsException("CollectionCode.Value required");
            }

            // The match ignores case, and the stored value is the spelling from this list. For
            // example, "dswa" is kept as "DSWA". Any other code is rejected.
            var possibleCollectionCodes = new List<string>() { "USWR", "USWA", "DSWR", "DSWA" };
            var matchedCollectionCode = possibleCollectionCodes
                .SingleOrDefault(x => x.Equals(collectionCode, StringComparison.InvariantCultureIgnoreCase));
            if (string.IsNullOrEmpty(matchedCollectionCode))
            {
                throw new ConfigurationErrorsException($"Invalid collectionCode '{collectionCode}'");
            }
            collectionCode = matchedCollectionCode;

            var result = new LauncherRegistrationConfiguration()
            {
                LauncherManufacturer = manufacturer,
                LauncherProductName = productName,
                ProductVersionDownloadPath = uriProductVersionDownloadPath,
                WorkDirectory = workDirectory,
                LicenseKey = licenseKey,
                LogDirectory = logDirectory,
                CustomParams = customParameters,
                PathRegistry = pathRegistry,
                CollectionCode = collectionCode
            };
            return result;
        }

        private static string ValidateStringElement(string element, string elementName, string attributeName)
        {
            try
            {
                // Any value shorter than one character fails. Every exception from validation is
                // reported as a missing element.
                StringValidator validator = new StringValidator(1);
                validator.Validate(element);
            }
            catch(Exception e)
            {
                string message = string.Format("Configuration Element '{0}' must exist and contain a {1}.", elementName, attributeName);
                Log.Warn(message);
                Log.Debug(string.Empty, e);
                throw new ConfigurationErrorsException(message);
            }
            return element;
        }

        private static string ValidateRequiredPathElement(string element, string elementName)
        {
            // Only characters invalid in a path are checked. Whether the path exists is not.
            if(string.IsNullOrEmpty(element) || element.IndexOfAny(Path.GetInvalidPathChars()) > -1)
            {
                string message = string.Format("Configuration Element '{0}' must exist and has to contain a valid path.", elementName);
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }
            return element;
        }

        private static string ValidateOptionalPathElement(string element, string elementName)
        {
            // An empty or missing optional path is returned unchanged. Only a given value is
            // checked for invalid characters.
            if(!string.IsNullOrEmpty(element) && element.IndexOfAny(Path.GetInvalidPathChars()) > -1)
            {
                string message = string.Format("Configuration Element '{0}' has to contain a valid path.", elementName);
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }
            return element;
        }

        private static CultureInfo ValidateCultureInfoElement(string element, string elementName)
        {
            CultureInfo languageTag = null;
            // An empty name would resolve to the invariant culture. Replacing it with a name that
            // cannot resolve makes a missing language fail like an invalid one.
            if (string.IsNullOrEmpty(element))
            {
                element = "UnsupportedLanguage";
            }
            try
            {
                languageTag = CultureInfo.GetCultureInfo(element);
            }
            catch(Exception e)
            {
                string message = string.Format("Configuration Element '{0}' must exist and has to contain a valid language code.", elementName);
                Log.Warn(message);
                Log.Debug(message, e);
                throw new ConfigurationErrorsException(message);
            }

            return languageTag;
        }

        private static IEnumerable<string> ValidateLanguageConfigElementCollection(LanguageConfigElementCollection elementCollection, string elementName)
        {
            // At least one language is required. The names themselves are not checked against
            // known cultures.
            if(elementCollection.Count < 1)
            {
                string message = string.Format("Configuration Element '{0}' must exist and has to contain at least one language.", elementName);
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }

            List<string> languages = new List<string>();

            foreach(LanguageConfigElement languageElement in elementCollection)
            {
                languages.Add(languageElement.Name);
            }

            return languages;
        }

        private static CollectionConfiguration ValidateCollectionTemplateElement(GlobalCollectionTemplateConfigElement element, string elementName)
        {
            string limitingCollection = ValidateStringElement(element.LimitingCollection, elementName, "limitingCollection");

            // required Software
            string requiredSoftwareName = ValidateCollectionNameTemplate(element.RequiredSoftware, "requiredSoftware", elementName);
            // The path error names only requiredSoftware, not whether the user or the device
            // template failed. The same holds for availableSoftware below.
            string requiredSoftwarePath = ValidateRequiredPathElement(element.RequiredSoftware.Path, "requiredSoftware");

            // available Software
            string availableSoftwareName = ValidateCollectionNameTemplate(element.AvailableSoftware, "availableSoftware", elementName);
            string availableSoftwarePath = ValidateRequiredPathElement(element.AvailableSoftware.Path, "availableSoftware");

            return new CollectionConfiguration(limitingCollection, requiredSoftwarePath, requiredSoftwareName, availableSoftwarePath, availableSoftwareName);
        }

        private static string ValidateCollectionNameTemplate(CollectionSubConfigElement element, string elementName, string parentElementName)
        {
            string nameTemplate = element.NameTemplate;
            // NameTemplate wins. Prefix is used only when no template is set, and it is then
            // placed into LanguageManager.DefaultCollectionNameTemplate.
            if(string.IsNullOrEmpty(nameTemplate))
            {
                if(string.IsNullOrEmpty(element.Prefix))
                {
                    string message = string.Format("Configuration Element '{0}' must exist in '{1}' and contain a {2} or a {3}.",
                        elementName, parentElementName, "templateName", "prefix");
                    Log.Warn(message);
                    throw new ConfigurationErrorsException(message);
                }
                nameTemplate = string.Format(LanguageManager.DefaultCollectionNameTemplate, element.Prefix);
                Log.InfoFormat("No NameTemplate for {0} {1} is defined in configuration. Set default NameTemplate '{2}'.",
                    parentElementName, elementName, nameTemplate);
            }

            return nameTemplate;
        }

        private static IEnumerable<SccmSiteInfo> ValidateSccmSiteConfigElementCollection(SccmSiteConfigElementCollection elementCollection, string elementName)
        {
            List<SccmSiteInfo> sites = new List<SccmSiteInfo>();
            foreach(SccmSiteConfigElement siteElement in elementCollection)
            {
                List<string> distributionPointGroups = new List<string>();
                List<CollectionTemplate> collectionTemplates = new List<CollectionTemplate>();
                Command commandAfterCopy = null;
                Command commandAfterRegistration = null;
                Command commandAfterAddingCollection = null;
                Command commandAfterFolderCreated = null;

                // Validate DistributionPointGroup elements (optional)
                foreach(DistributionPointGroupConfigElement distributionPointGroupElement in siteElement.DistributionPointGroups)
                {
                    distributionPointGroups.Add(distributionPointGroupElement.Name);
                }

                // Validate CollectionTemplate elements (optional)
                if(siteElement.CollectionTemplates.Count > 0)
                {
                    foreach(SiteCollectionTemplateConfigElement siteCollectionTemplateElement in siteElement.CollectionTemplates)
                    {
                        collectionTemplates.Add(ValidateSiteCollectionTemplate(siteCollectionTemplateElement));
                    }
                }
                else // add default value collection template
                {
                    // A site without templates gets one with an empty suffix and the Install
                    // action, with WOL off and user notification on.
                    collectionTemplates.Add(new CollectionTemplate(string.Empty, CollectionAction.Install, false, true));
                }

                //Validate Command elements (optional)
                if(siteElement.Commands.Count > 0)
                {
                    foreach(CommandConfigElement commandElement in siteElement.Commands)
                    {
                        // The execution time is compared upper-cased, so its case in the config
                        // file does not matter. Values matching no stage are skipped without an
                        // error.
                        switch(commandElement.ExecutionTime.ToUpper())
                        {
                            case Constant.ExecutionTimeCopy:
                                // A second command for the same stage throws instead of replacing
                                // the first. The three cases below keep the same rule.
                                if(commandAfterCopy != null)
                                {
                                    string message = string.Format("Only one Command can be configured for execution after copy. Site: {0}", siteElement.Name);
                                    Log.Warn(message);
                                    throw new ConfigurationErrorsException(message);
                                }
                                commandAfterCopy = commandElement.GetCommand();
                                continue;
                            case Constant.ExecutionTimeRegistration:
                                if(commandAfterRegistration != null)
                                {
                                    string message = string.Format("Only one Command can be configured for execution after registration. Site: {0}", siteElement.Name);
                                    Log.Warn(message);
                                    throw new ConfigurationErrorsException(message);
                                }
                                commandAfterRegistration = commandElement.GetCommand();
                                continue;
                            case Constant.ExecutionTimeAddCollection:
                                if (commandAfterAddingCollection != null)
                                {
                                    string message = string.Format("Only one Command can be configured for execution after adding a collection/deployment. Site: {0}", siteElement.Name);
                                    Log.Warn(message);
                                    throw new ConfigurationErrorsException(message);
                                }
                                commandAfterAddingCollection = commandElement.GetCommand();
                                continue;
                            case Constant.ExecutionTimeFolderCreated:
                                if (commandAfterFolderCreated != null)
                                {
                                    string message = string.Format("Only one Command can be configured for execution after creating a folder. Site: {0}", siteElement.Name);
                                    Log.Warn(message);
                                    throw new ConfigurationErrorsException(message);
                                }
                                commandAfterFolderCreated = commandElement.GetCommand();
                                continue;
                            default:
                                continue;
                        }
                    }
                }
                
                SccmSiteInfo site = new SccmSiteInfo()
                {
                    DisplayName = siteElement.Name,
                    HostName = siteElement.HostName,
                    UserName = siteElement.UserName,
                    Password = siteElement.Password,
                    DeploymentDirectory = siteElement.DeploymentDirectory,
                    DevelopmentDirectory = siteElement.DevelopmentDirectory,
                    DistributionPointGroups = distributionPointGroups,
                    CollectionTemplates = collectionTemplates,
                    CommandAfterCopy = commandAfterCopy,
                    CommandAfterRegistration = commandAfterRegistration,
                    CommandAfterAddingCollection = commandAfterAddingCollection,
                    CommandAfterFolderCreated = commandAfterFolderCreated,
                    LocalizedApplicationDescriptionTemplate = siteElement.LocalizedApplicationDescriptionTemplate.Value
                };

                // Site names must be unique, ignoring case. The check runs before Add, so the
                // second entry with a clashing name causes the error.
                if(sites.Any(s => s.DisplayName.Equals(site.DisplayName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    string message = string.Format("The sccm site name '{0}' is not unique.",
                        site.DisplayName);
                    Log.Warn(message);
                    throw new ConfigurationErrorsException(message);
                }
				
                sites.Add(site);
            }
            return sites;
        }
        
        private static CollectionTemplate ValidateSiteCollectionTemplate(SiteCollectionTemplateConfigElement element)
        {
            CollectionAction collectionAction;
            // Action must be an exact, case-sensitive member name of CollectionAction. Numeric
            // strings are rejected too.
            if(!TryParseEnum(element.Action, out collectionAction))
            {
                string message = string.Format("Configuration Element collectionTemplate must exist and has to contain a valid action (install or uninstall).");
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }

            return new CollectionTemplate(element.Suffix, collectionAction, element.WolEnabled, element.NotifyUser);
        }

        private static HashSet<CustomRequirement> ValidateCustomRequirementConfigElementCollection(CustomRequirementConfigElementCollection elementCollection, string elementName)
        {
            // Validation is left to the collection's GetCustomRequirements.
            return elementCollection.GetCustomRequirements();
        }
        
        private static bool TryParseEnum<TEnum>(string value, out TEnum result) where TEnum : struct, IConvertible
        {
            // Enum.IsDefined guards Enum.Parse, so Parse never throws here. A null value gives
            // false and the default member.
            bool success = value != null 
                && Enum.IsDefined(typeof(TEnum), value);
            result = success ? (TEnum)Enum.Parse(typeof(TEnum), value) : default(TEnum);
            return success;
        }
    }
}
