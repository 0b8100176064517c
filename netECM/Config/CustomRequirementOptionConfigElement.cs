using System.Configuration;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One &lt;option&gt; entry of a custom requirement. Name is the key within its collection.
    /// </summary>
    internal class CustomRequirementOptionConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"name", IsRequired = true, IsKey = true, Options = ConfigurationPropertyOptions.IsKey)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        [ConfigurationProperty(@"value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
        }

        /// <summary>
        /// Optional with no default, so an absent attribute reads as false.
        /// </summary>
        [ConfigurationProperty(@"selected", IsRequired = false)]
        public bool Selected
        {
            get { return (bool)this["selected"]; }
        }

        public RequirementOption GetOption()
        {
            return new RequirementOption()
            {
                Name = Name,
                Value = Value,
                Selected = Selected
            };
        }

        /// <summary>
        /// Hashes by Name only, matching Name being the collection key. Elements with the same name
        /// share a hash code even if their values differ.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
