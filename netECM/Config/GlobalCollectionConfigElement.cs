using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Path is required. Prefix and nameTemplate may be left out.
    /// </summary>
    internal class CollectionSubConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"path", IsRequired = true)]
        public string Path
        {
            get
            {
                return (string)this["path"];
            }
        }

        [ConfigurationProperty(@"prefix", IsRequired = false)]
        public string Prefix
        {
            get
            {
                return (string)this["prefix"];
            }
        }

        [ConfigurationProperty(@"nameTemplate", IsRequired = false)]
        public string NameTemplate
        {
            get
            {
                return (string)this["nameTemplate"];
            }
        }
    }

    /// <summary>
    /// Template for one collection kind. It names the limiting collection and gives settings for
    /// required and available software.
    /// </summary>
    internal class GlobalCollectionTemplateConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"limitingCollection", IsRequired = true)]
        public string LimitingCollection
        {
            get
            {
                return (string)this["limitingCollection"];
            }
        }

        /// <summary>
        /// Both sub-elements are required, so a template missing either one fails at configuration
        /// load.
        /// </summary>
        [ConfigurationProperty(@"requiredSoftware", IsRequired = true)]
        public CollectionSubConfigElement RequiredSoftware
        {
            get
            {
                return (CollectionSubConfigElement)this["requiredSoftware"];
            }
        }

        [ConfigurationProperty(@"availableSoftware", IsRequired = true)]
        public CollectionSubConfigElement AvailableSoftware
        {
            get
            {
                return (CollectionSubConfigElement)this["availableSoftware"];
            }
        }
    }

    /// <summary>
    /// Holds separate templates for user and device collections. Both must be present.
    /// </summary>
    internal class GlobalCollectionConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"userCollectionTemplate", IsRequired = true)]
        public GlobalCollectionTemplateConfigElement UserCollectionTemplate
        {
            get
            {
                return (GlobalCollectionTemplateConfigElement)this["userCollectionTemplate"];
            }
        }

        [ConfigurationProperty(@"deviceCollectionTemplate", IsRequired = true)]
        public GlobalCollectionTemplateConfigElement DeviceCollectionTemplate
        {
            get
            {
                return (GlobalCollectionTemplateConfigElement)this["deviceCollectionTemplate"];
            }
        }
    }
}
