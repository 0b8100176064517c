using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;sccmSite&gt; elements directly inside &lt;sccmSites&gt;, as
    /// BasicMap allows.
    /// </summary>
    [ConfigurationCollection(typeof(SccmSiteConfigElementCollection), AddItemName = @"sccmSite", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class SccmSiteConfigElementCollection : ConfigElementCollection<SccmSiteConfigElement>
    {
    }
}
