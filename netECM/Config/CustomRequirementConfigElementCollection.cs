using System.Collections.Generic;
using System.Configuration;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    [ConfigurationCollection(typeof(CustomRequirementConfigElementCollection), AddItemName = @"customRequirement", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class CustomRequirementConfigElementCollection : ConfigElementCollection<CustomRequirementConfigElement>
    {
        /// <summary>
        /// Stops at the first element whose GetCustomRequirement throws; no partial set is
        /// returned. Requirements equal by CustomRequirement's own equality appear once.
        /// </summary>
        public HashSet<CustomRequirement> GetCustomRequirements()
        {
            var customRequirements = new HashSet<CustomRequirement>();
            foreach (CustomRequirementConfigElement element in this)
            {
                customRequirements.Add(element.GetCustomRequirement());
            }

            return customRequirements;
        }
    }
}
