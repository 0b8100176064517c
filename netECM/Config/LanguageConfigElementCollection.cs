using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;language&gt; elements directly inside &lt;languages&gt;, as
    /// BasicMap allows.
    /// </summary>
    [ConfigurationCollection(typeof(LanguageConfigElementCollection), AddItemName = @"language", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class LanguageConfigElementCollection : ConfigElementCollection<LanguageConfigElement>
    {
    }
}
