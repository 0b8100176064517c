/*
 * Immutable container for the application's settings, filled entirely through the constructor and
 * exposed through two interfaces. Beyond holding values, it resolves collection name templates and
 * collection paths. It first picks the user or the device collection configuration by collection
 * type, then the required or available entry of it. ProductVariableResolver reads name templates
 * through IConfigManager and fills in product placeholders.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Velvenor.NetEcm.App.Common
{
	public class ConfigManager : IConfigManager, ICollectionConfigManager
	{
		/// <summary>
		/// Every argument is stored as passed, with no null checks or copies. Later changes a
		/// caller makes to the same HashSet or collections therefore show through these properties.
		/// </summary>
		public ConfigManager(
			IEnumerable<SccmSiteInfo> sccmSites,
			IEnumerable<string> languages,
			HashSet<CustomRequirement> customRequirements,
			LauncherConfiguration launcherConfiguration,
			ScriptConfiguration scriptConfiguration,
			MsiConfiguration msiConfiguration,
			AppVConfiguration appvConfiguration,
			string documentationTemplate,
			string deployTemplatePhysical,
			string deployTemplateVirtual,
			string license,
			CultureInfo guiLanguage,
			CollectionConfiguration userCollectionConfiguration,
			CollectionConfiguration deviceCollectionConfiguration,
			LauncherRegistrationConfiguration launcherRegistrationConfiguration,
			CollectionDialogConfiguration collectionDialogConfiguration
		)
		{
			SccmSites = sccmSites;
			Languages = languages;
			CustomRequirements = customRequirements;
			LauncherConfiguration = launcherConfiguration;
			ScriptConfiguration = scriptConfiguration;
			MsiConfiguration = msiConfiguration;
			AppVConfiguration = appvConfiguration;
			DocumentationTemplate = documentationTemplate;
			DeployTemplatePhysical = deployTemplatePhysical;
			DeployTemplateVirtual = deployTemplateVirtual;
			License = license;
			GuiLanguage = guiLanguage;
			UserCollectionConfiguration = userCollectionConfiguration;
			DeviceCollectionConfiguration = deviceCollectionConfiguration;
			LauncherRegistrationConfiguration = launcherRegistrationConfiguration;
			CollectionDialogConfiguration = collectionDialogConfiguration;
		}

		public CultureInfo GuiLanguage { get; private set; }

		public string License { get; private set; }

		public IEnumerable<SccmSiteInfo> SccmSites { get; private set; }
		public IEnumerable<string> Languages { get; private set; }
		/// <summary>
		/// CustomRequirement equality uses only Name, so this set holds at most one requirement per
		/// name.
		/// </summary>
		public HashSet<CustomRequirement> CustomRequirements { get; private set; }
		public LauncherConfiguration LauncherConfiguration { get; private set; }
		public ScriptConfiguration ScriptConfiguration { get; private set; }
		public MsiConfiguration MsiConfiguration { get; private set; }
		public AppVConfiguration AppVConfiguration { get; private set; }
		public CollectionConfiguration UserCollectionConfiguration { get; private set; }
		public CollectionConfiguration DeviceCollectionConfiguration { get; private set; }
		public string DocumentationTemplate { get; private set; }
		public string DeployTemplatePhysical { get; private set; }
		public string DeployTemplateVirtual { get; private set; }
		public LauncherRegistrationConfiguration LauncherRegistrationConfiguration { get; private set; }
		public CollectionDialogConfiguration CollectionDialogConfiguration { get; private set; }

		/// <summary>
		/// Any collection type other than UserTargeted uses the device configuration. Example:
		/// (UserTargeted, true) gives the user required-software template; (any other type, false)
		/// gives the device available-software template. If the chosen configuration is null, a
		/// NullReferenceException is thrown.
		/// </summary>
		public string GetCollectionNameTemplate(CollectionType collectionType, bool isRequired)
		{
			var collectionConfig = collectionType == CollectionType.UserTargeted ? UserCollectionConfiguration : DeviceCollectionConfiguration;

			return isRequired ? collectionConfig.RequiredSoftwareCollectionNameTemplate : collectionConfig.AvailableSoftwareCollectionNameTemplate;
		}

		/// <summary>
		/// Uses the same two-step selection as the template lookup, returning the matching folder
		/// path instead.
		/// </summary>
		public string GetCollectionPath(CollectionType collectionType, bool isRequired)
		{
			var collectionConfig = collectionType == CollectionType.UserTargeted ? UserCollectionConfiguration : DeviceCollectionConfiguration;

			return isRequired ? collectionConfig.RequiredSoftwareCollectionPath : collectionConfig.AvailableSoftwareCollectionPath;
		}
	}
}
