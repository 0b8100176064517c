using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Required single-value element for the manufacturer name.
    /// </summary>
    internal class ManufacturerNameConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"value", IsRequired = true)]
        public string Value
        {
            get
            {
                return (string)this["value"];
            }
        }
    }
}
