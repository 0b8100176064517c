using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One &lt;exitCode&gt; entry. The value must parse as an int.
    /// </summary>
    internal class ExitCodeConfigElement : ConfigurationElement
    {
        [ConfigurationProperty(@"value", IsRequired = true)]
        public int Value
        {
            get { return (int)this["value"]; }
        }

    }
}
