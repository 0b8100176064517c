using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One SCCM site. Name, host, both directories, distribution point groups and collection
    /// templates are required.
    /// </summary>
    internal class SccmSiteConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        [ConfigurationProperty("hostName", IsRequired = true)]
        public string HostName
        {
            get
            {
                return (string)this["hostName"];
            }
        }

        /// <summary>
        /// userName and password are both optional and are read independently. Nothing here
        /// requires them to appear together.
        /// </summary>
        [ConfigurationProperty("userName", IsRequired = false)]
        public string UserName
        {
            get
            {
                return (string)this["userName"];
            }
        }

        [ConfigurationProperty("password", IsRequired = false)]
        public string Password
        {
            get
            {
                return (string)this["password"];
            }
        }

        [ConfigurationProperty("developmentDirectory", IsRequired = true)]
        public string DevelopmentDirectory
        {
            get
            {
                return (string)this["developmentDirectory"];
            }
        }

        [ConfigurationProperty("deploymentDirectory", IsRequired = true)]
        public string DeploymentDirectory
        {
            get
            {
                return (string)this["deploymentDirectory"];
            }
        }

        [ConfigurationProperty("distributionPointGroups", IsDefaultCollection = false, IsRequired = true)]
        public DistributionPointGroupConfigElementCollection DistributionPointGroups
        {
            get
            {
                return (DistributionPointGroupConfigElementCollection)this["distributionPointGroups"];
            }
        }

        [ConfigurationProperty("collectionTemplates", IsDefaultCollection = false, IsRequired = true)]
        public SiteCollectionTemplateConfigElementCollection CollectionTemplates
        {
            get
            {
                return (SiteCollectionTemplateConfigElementCollection)this["collectionTemplates"];
            }
        }

        /// <summary>
        /// Optional. When absent, an empty collection is returned instead of null.
        /// </summary>
        [ConfigurationProperty("commands", IsDefaultCollection = false, IsRequired = false)]
        public CommandConfigElementCollection Commands
        {
            get
            {
                return (CommandConfigElementCollection)this["commands"];
            }
        }

        /// <summary>
        /// StringElement gives an empty string when the template is unset, so callers need no null
        /// check.
        /// </summary>
        [ConfigurationProperty("localizedApplicationDescriptionTemplate", IsRequired = false)]
        public StringElement LocalizedApplicationDescriptionTemplate
        {
            get
            {
                return (StringElement)this["localizedApplicationDescriptionTemplate"];
            }
        }
    }
}
