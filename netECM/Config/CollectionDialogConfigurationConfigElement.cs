/*
 * Groups three optional child elements, softwareRequired, userTargeted and performListCollection,
 * under one configuration element. Each getter reads its child by XML name through the base
 * indexer and casts it. An absent child comes back as a default-valued element, so callers need no
 * null check.
 */
using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class CollectionDialogConfigurationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("softwareRequired", IsRequired = false)]
        public SoftwareRequiredConfigElement SoftwareRequired
        {
            get { return (SoftwareRequiredConfigElement)this["softwareRequired"]; }
        }

        [ConfigurationProperty("userTargeted", IsRequired = false)]
        public UserTargetedConfigElement UserTargeted
        {
            get { return (UserTargetedConfigElement)this["userTargeted"]; }
        }

        [ConfigurationProperty("performListCollection", IsRequired = false)]
        public PerformListCollectionConfigElement PerformListCollection
        {
            get { return (PerformListCollectionConfigElement)this["performListCollection"]; }
        }
    }
}
