using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Script settings. persistContentInClientCache may be left out and then reads false.
    /// </summary>
    internal class ScriptConfigurationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"persistContentInClientCache", IsRequired = false)]
        public PersistContentInClientCacheConfigElement PersistContentInClientCache
        {
            get
            {
                return (PersistContentInClientCacheConfigElement)this[@"persistContentInClientCache"];
            }
        }

        /// <summary>
        /// Required, as in the launcher and MSI settings.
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
