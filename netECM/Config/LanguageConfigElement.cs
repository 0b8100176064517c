using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Shared by &lt;gui&gt;&lt;language&gt; and the &lt;languages&gt; list. Each carries only a
    /// required name.
    /// </summary>
    internal class LanguageConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }
    }
}
