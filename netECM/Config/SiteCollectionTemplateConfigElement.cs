using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Only action is required. Suffix defaults to an empty string, wolEnabled to false, notifyUser
    /// to true.
    /// </summary>
    internal class SiteCollectionTemplateConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"suffix", IsRequired = false, DefaultValue = @"")]
        public string Suffix
        {
            get
            {
                return (string)this[@"suffix"];
            }
        }

        [ConfigurationProperty(@"action", IsRequired = true)]
        public string Action
        {
            get
            {
                return (string)this[@"action"];
            }
        }

        [ConfigurationProperty(@"wolEnabled", IsRequired = false, DefaultValue = false)]
        public bool WolEnabled
        {
            get
            {
                return (bool)this[@"wolEnabled"];
            }
        }

        /// <summary>
        /// Defaults to true, so users are notified unless the template turns it off.
        /// </summary>
        [ConfigurationProperty(@"notifyUser", IsRequired = false, DefaultValue = true)]
        public bool NotifyUser
        {
            get { return (bool)this[@"notifyUser"]; }
        }
    }
}
