using System;
using System.Configuration;
using System.Reflection;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One &lt;customRequirement&gt; entry. GetCustomRequirement turns it into a CustomRequirement
    /// and rejects entries that cannot be used.
    /// </summary>
    internal class CustomRequirementConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        /// <summary>
        /// Required, and checked only when GetCustomRequirement runs, not when the configuration
        /// loads.
        /// </summary>
        [ConfigurationProperty(@"registryKey", IsRequired = true)]
        public string RegistryKey
        {
            get
            {
                return (string)this["registryKey"];
            }
        }

        /// <summary>
        /// Optional and without a default, so an absent attribute reads as false.
        /// </summary>
        [ConfigurationProperty(@"is64Bit", IsRequired = false)]
        public bool Is64Bit
        {
            get
            {
                return (bool)this["is64Bit"];
            }
        }

        /// <summary>
        /// Defaults to true, so a requirement counts as required unless it says otherwise.
        /// </summary>
        [ConfigurationProperty(@"required", DefaultValue = true, IsRequired = false)]
        public bool Required
        {
            get
            {
                return (bool)this["required"];
            }
        }

        [ConfigurationProperty(@"options", IsDefaultCollection = false, IsRequired = true)]
        public CustomRequirementOptionConfigElementCollection Options
        {
            get
            {
                return (CustomRequirementOptionConfigElementCollection)this["options"];
            }
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Throws ConfigurationErrorsException when no option is left or the registry key fails
        /// validation. It never returns a partly built requirement.
        /// </summary>
        public CustomRequirement GetCustomRequirement()
        {
            var options = Options.GetOptions();

            // Checked before the registry key, so an entry with both problems reports the empty
            // options.
            if (options.Count < 1)
            {
                var message = String.Format("Configuration Element customRequirement must exist and has to contain at least one valid option.");
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }

            RegistryEntry registryEntry;
            // Any validator failure becomes ConfigurationErrorsException, so callers handle one
            // exception type. Only the message text carries over.
            try
            {
                registryEntry = RegistryEntryValidator.ValidateAndSplit(RegistryKey);
            }
            catch (Exception ex)
            {
                var message = String.Format("Error on validating Registry Key: {0}", ex.Message);
                Log.Warn(message);
                throw new ConfigurationErrorsException(message);
            }

            var customRequirement = new CustomRequirement
            {
                Name = Name,
                RegistryEntry = registryEntry,
                Is64Bit = Is64Bit,
                IsRequired = Required
            };

            // Options are added after construction because Options is exposed as a collection to
            // fill, not set.
            customRequirement.Options.UnionWith(options);

            return customRequirement;
        }
    }
}
