using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Top-level &lt;license&gt; element. Its key is required.
    /// </summary>
    internal class LicenseConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"key", IsRequired = true)]
        public string Key
        {
            get
            {
                return (string)this["key"];
            }
        }
    }
}
