/*
 * A configuration element with one required name attribute, the key that the string indexer of
 * ConfigElementCollection matches entries against.
 */
using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class CommonConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }
    }
}
