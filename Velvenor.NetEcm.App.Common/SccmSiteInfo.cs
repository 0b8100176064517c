using System.Collections.Generic;
using System.Security.Cryptography;

namespace Velvenor.NetEcm.App.Common
{
    public class SccmSiteInfo
    {
        /// <summary>
        /// Sets nothing, so every property starts null, including the collections and commands.
        /// </summary>
        public SccmSiteInfo()
        { }

        public string DisplayName { get; set; }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DeploymentDirectory { get; set; }
        public string DevelopmentDirectory { get; set; }

        public IEnumerable<string> DistributionPointGroups { get; set; }

        public IEnumerable<CollectionTemplate> CollectionTemplates { get; set; }

        public Command CommandAfterCopy { get; set; }

        public Command CommandAfterRegistration { get; set; }

        public Command CommandAfterAddingCollection { get; set; }

        public Command CommandAfterFolderCreated { get; set; }

        public string LocalizedApplicationDescriptionTemplate { get; set; }
    }
}
