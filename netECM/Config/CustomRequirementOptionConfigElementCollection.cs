using System.Configuration;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    [ConfigurationCollection(typeof(CustomRequirementOptionConfigElementCollection), AddItemName = @"option", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class CustomRequirementOptionConfigElementCollection : ConfigElementCollection<CustomRequirementOptionConfigElement>
    {
        /// <summary>
        /// Converts every &lt;option&gt; in document order into a RequirementOptionsSet. An empty
        /// collection yields an empty set, which GetCustomRequirement then rejects.
        /// </summary>
        public RequirementOptionsSet GetOptions()
        {
            var customRequirementOptions = new RequirementOptionsSet();
            foreach (CustomRequirementOptionConfigElement element in this)
            {
                customRequirementOptions.Add(element.GetOption());
            }

            return customRequirementOptions;
        }
    }
}
