using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as customParameter elements. Because keys are per element, repeated
    /// values all stay in the list.
    /// </summary>
    [ConfigurationCollection(typeof(CustomParameterConfigElementCollection), AddItemName = @"customParameter", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class CustomParameterConfigElementCollection : ConfigElementCollection<CustomParameterConfigElement>
    {
    }
}
