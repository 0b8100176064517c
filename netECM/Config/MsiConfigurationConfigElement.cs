using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// MSI settings. The returnCodes list is required.
    /// </summary>
    internal class MsiConfigurationConfigElement : ConfigurationElement
    {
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
