using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;command&gt; elements. BasicMap means they appear directly inside
    /// the parent element, with no add/remove/clear tags.
    /// </summary>
    [ConfigurationCollection(typeof(CommandConfigElementCollection), AddItemName = @"command", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class CommandConfigElementCollection : ConfigElementCollection<CommandConfigElement>
    {
    }
}
