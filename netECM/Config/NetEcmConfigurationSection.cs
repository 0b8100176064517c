using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Root section. Required children are checked when the section loads, so missing elements fail
    /// before any property is read.
    /// </summary>
    internal class NetEcmConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty(@"license", IsRequired = true)]
        public LicenseConfigElement License
        {
            get
            {
                return (LicenseConfigElement)this["license"];
            }
        }

        /// <summary>
        /// The three template elements are optional. When absent, their properties return an
        /// element with default values, not null.
        /// </summary>
        [ConfigurationProperty(@"documentationTemplate", IsRequired = false)]
        public CommonConfigElement DocumentationTemplate
        {
            get
            {
                return (CommonConfigElement)this["documentationTemplate"];
            }
        }

        [ConfigurationProperty(@"deployTemplatePhysical", IsRequired = false)]
        public CommonConfigElement DeployTemplatePhysical
        {
            get
            {
                return (CommonConfigElement)this["deployTemplatePhysical"];
            }
        }

        [ConfigurationProperty(@"deployTemplateVirtual", IsRequired = false)]
        public CommonConfigElement DeployTemplateVirtual
        {
            get
            {
                return (CommonConfigElement)this["deployTemplateVirtual"];
            }
        }

        [ConfigurationProperty(@"gui", IsDefaultCollection = false, IsRequired = true)]
        public GuiConfigElement Gui
        {
            get
            {
                return (GuiConfigElement)this["gui"];
            }
        }

        /// <summary>
        /// Required list of &lt;language&gt; entries. It is separate from gui/language, which picks
        /// a single one.
        /// </summary>
        [ConfigurationProperty(@"languages", IsDefaultCollection = false, IsRequired = true)]
        public LanguageConfigElementCollection Languages
        {
            get
            {
                return (LanguageConfigElementCollection)this["languages"];
            }
        }

        [ConfigurationProperty(@"globalCollectionConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public GlobalCollectionConfigElement GlobalCollectionConfiguration
        {
            get
            {
                return (GlobalCollectionConfigElement)this["globalCollectionConfiguration"];
            }
        }

        /// <summary>
        /// Required list of &lt;sccmSite&gt; entries.
        /// </summary>
        [ConfigurationProperty(@"sccmSites", IsDefaultCollection = false, IsRequired = true)]
        public SccmSiteConfigElementCollection SccmSites
        {
            get
            {
                return (SccmSiteConfigElementCollection)this["sccmSites"];
            }
        }

        /// <summary>
        /// Optional. When absent, GetCustomRequirements on the returned collection gives an empty
        /// set.
        /// </summary>
        [ConfigurationProperty(@"customRequirements", IsDefaultCollection = false, IsRequired = false)]
        public CustomRequirementConfigElementCollection CustomRequirements
        {
            get
            {
                return (CustomRequirementConfigElementCollection)this["customRequirements"];
            }
        }

        [ConfigurationProperty(@"launcherConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public LauncherConfigurationConfigElement LauncherConfiguration
        {
            get
            {
                return (LauncherConfigurationConfigElement)this["launcherConfiguration"];
            }
        }

        [ConfigurationProperty(@"scriptConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public ScriptConfigurationConfigElement ScriptConfiguration
        {
            get
            {
                return (ScriptConfigurationConfigElement)this["scriptConfiguration"];
            }
        }

        /// <summary>
        /// The XML name is collectionDialog, not the property name; renaming the property leaves
        /// the file format unchanged.
        /// </summary>
        [ConfigurationProperty(@"collectionDialog", IsRequired = true)]
        public CollectionDialogConfigurationConfigElement CollectionDialogConfiguration
        {
            get
            {
                return (CollectionDialogConfigurationConfigElement)this["collectionDialog"];
            }
        }

        [ConfigurationProperty("msiConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public MsiConfigurationConfigElement MsiConfiguration
        {
            get
            {
                return (MsiConfigurationConfigElement)this["msiConfiguration"];
            }
        }

        /// <summary>
        /// The XML name is all lowercase (appvConfiguration), unlike the property name.
        /// </summary>
        [ConfigurationProperty("appvConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public AppVConfigurationConfigElement AppVConfiguration
        {
            get
            {
                return (AppVConfigurationConfigElement)this["appvConfiguration"];
            }
        }

        [ConfigurationProperty("launcherRegistrationConfiguration", IsDefaultCollection = false, IsRequired = true)]
        public LauncherRegistrationConfigElement LauncherRegistrationConfiguration
        {
            get
            {
                return (LauncherRegistrationConfigElement)this["launcherRegistrationConfiguration"];
            }
        }
    }
}
