using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Launcher registration settings. Every child is required and, except customParameters, is a
    /// single-value element.
    /// </summary>
    internal class LauncherRegistrationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"manufacturerName", IsRequired = true)]
        public ManufacturerNameConfigElement ManufacturerName
        {
            get
            {
                return (ManufacturerNameConfigElement)this["manufacturerName"];
            }
        }

        [ConfigurationProperty(@"productName", IsRequired = true)]
        public ProductNameConfigElement ProductName
        {
            get
            {
                return (ProductNameConfigElement)this["productName"];
            }
        }


        /// <summary>
        /// Required like its siblings, so a configuration without it fails at load even if it is
        /// never read.
        /// </summary>
        [ConfigurationProperty(@"productVersionDownloadPath", IsRequired = true)]
        public ProductVersionDownloadPathConfigElement ProductVersionDownloadPath
        {
            get
            {
                return (ProductVersionDownloadPathConfigElement)this["productVersionDownloadPath"];
            }
        }

        [ConfigurationProperty(@"workDirectory", IsRequired = true)]
        public WorkDirectoryConfigElement WorkDirectory
        {
            get
            {
                return (WorkDirectoryConfigElement)this["workDirectory"];
            }
        }

        [ConfigurationProperty(@"licenseKey", IsRequired = true)]
        public LicenseKeyConfigElement LicenseKey
        {
            get
            {
                return (LicenseKeyConfigElement)this["licenseKey"];
            }
        }

        [ConfigurationProperty(@"logDirectory", IsRequired = true)]
        public LogDirectoryConfigElement LogDirectory
        {
            get
            {
                return (LogDirectoryConfigElement)this["logDirectory"];
            }
        }
        /// <summary>
        /// The collection itself is required, though this class places no rule on how many entries
        /// it holds.
        /// </summary>
        [ConfigurationProperty(@"customParameters", IsDefaultCollection = false, IsRequired = true)]
        public CustomParameterConfigElementCollection CustomParameters
        {
            get
            {
                return (CustomParameterConfigElementCollection)this["customParameters"];
            }
        }
        /// <summary>
        /// Required, and placed last here only as declared. Element order in the file does not
        /// matter.
        /// </summary>
        [ConfigurationProperty(@"collectionCode", IsRequired = true)]
        public CollectionCodeConfigElement CollectionCode
        {
            get
            {
                return (CollectionCodeConfigElement)this["collectionCode"];
            }
        }
    }
}
