/*
 * A configuration element with one required value attribute; loading fails with a configuration
 * error when that attribute is missing.
 */
using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class CustomParameterConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
        }
    }
}
