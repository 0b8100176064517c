using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;collectionTemplate&gt; elements placed directly inside the parent
    /// element, as BasicMap allows.
    /// </summary>
    [ConfigurationCollection(typeof(SiteCollectionTemplateConfigElementCollection), AddItemName = @"collectionTemplate", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class SiteCollectionTemplateConfigElementCollection : ConfigElementCollection<SiteCollectionTemplateConfigElement>
    {
    }
}
