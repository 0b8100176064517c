/*
 * Exposes the optional persistContentInClientCache child element of a configuration element; when
 * it is absent, the framework supplies a default-valued element rather than null.
 */
using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class AppVConfigurationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("persistContentInClientCache", IsRequired = false)]
        public PersistContentInClientCacheConfigElement PersistContentInClientCache
        {
            get { return (PersistContentInClientCacheConfigElement)this["persistContentInClientCache"]; }
        }
    }
}
