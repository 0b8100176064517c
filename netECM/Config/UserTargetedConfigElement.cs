using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Defaults to true when the attribute is left out.
    /// </summary>
    internal class UserTargetedConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"value", IsRequired = false, DefaultValue = true)]
        public bool Value
        {
            get { return (bool)this["value"]; }
        }
    }
}
