using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Entries are written as &lt;returnCode&gt; elements directly inside &lt;returnCodes&gt;, as
    /// BasicMap allows.
    /// </summary>
    [ConfigurationCollection(typeof(ReturnCodeConfigElementCollection), AddItemName = @"returnCode", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class ReturnCodeConfigElementCollection : ConfigElementCollection<ReturnCodeConfigElement>
    {
    }
}
