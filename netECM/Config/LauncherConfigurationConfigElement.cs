using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Launcher settings. Only persistContentInClientCache may be left out; when it is absent its
    /// Value reads false.
    /// </summary>
    internal class LauncherConfigurationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"persistContentInClientCache", IsRequired = false)]
        public PersistContentInClientCacheConfigElement PersistContentInClientCache
        {
            get
            {
                return (PersistContentInClientCacheConfigElement)this[@"persistContentInClientCache"];
            }
        }

        [ConfigurationProperty(@"pathRegistry", IsRequired = true)]
        public PathRegistryConfigElement PathRegistry
        {
            get
            {
                return (PathRegistryConfigElement)this["pathRegistry"];
            }
        }

        /// <summary>
        /// Required. Elements are written as &lt;returnCode&gt; entries, as
        /// ReturnCodeConfigElementCollection defines.
        /// </summary>
        [ConfigurationProperty(@"returnCodes", IsDefaultCollection = false, IsRequired = true)]
        public ReturnCodeConfigElementCollection ReturnCodes
        {
            get
            {
                return (ReturnCodeConfigElementCollection)this["returnCodes"];
            }
        }
    }
}
