using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// GUI settings. Only the required language element is read here.
    /// </summary>
    internal class GuiConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"language", IsRequired = true)]
        public LanguageConfigElement Language
        {
            get
            {
                return (LanguageConfigElement)this["language"];
            }
        }
    }
}
