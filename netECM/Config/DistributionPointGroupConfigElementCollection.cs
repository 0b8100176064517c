using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;distributionPointGroup&gt; elements placed directly inside the
    /// parent element, as BasicMap allows.
    /// </summary>
    [ConfigurationCollection(typeof(DistributionPointGroupConfigElementCollection), AddItemName = @"distributionPointGroup", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class DistributionPointGroupConfigElementCollection : ConfigElementCollection<DistributionPointGroupConfigElement>
    {
    }
}
