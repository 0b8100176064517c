using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// License key for launcher registration. It is a separate element from the top-level
    /// &lt;license&gt;.
    /// </summary>
    internal class LicenseKeyConfigElement : ConfigurationElement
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
