using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Defaults to false when the attribute is left out.
    /// </summary>
    internal class PerformListCollectionConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"value", IsRequired = false, DefaultValue = false)]
        public bool Value
        {
            get { return (bool)this["value"]; }
        }
    }
}
