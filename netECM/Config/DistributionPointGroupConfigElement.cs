using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One &lt;distributionPointGroup&gt; entry of an SCCM site. It holds only its required name.
    /// </summary>
    internal class DistributionPointGroupConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }
    }
}
