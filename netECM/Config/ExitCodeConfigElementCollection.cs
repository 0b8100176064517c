using System.Collections.Generic;
using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    [ConfigurationCollection(typeof(ExitCodeConfigElementCollection), AddItemName = @"exitCode", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    internal class ExitCodeConfigElementCollection : ConfigElementCollection<ExitCodeConfigElement>
    {
        /// <summary>
        /// Duplicates collapse, so values 0, 0, 1 give {0, 1}. An empty or absent list gives {0},
        /// so zero is then the only exit code accepted.
        /// </summary>
        public IEnumerable<int> GetExitCodes()
        {
            var exitCodes = new HashSet<int>();
            if (Count > 0)
            {
                foreach (ExitCodeConfigElement element in this)
                {
                    exitCodes.Add(element.Value);
                }
            }
            else
            {
                exitCodes.Add(0);
            }
            return exitCodes;
        }
    }
}
