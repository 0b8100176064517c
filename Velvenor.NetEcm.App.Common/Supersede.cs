/*
 * Describes an application that may be superseded: its app model name, product name and deployment
 * type names, plus two settable flags that start false and mark it as superseded and as to be
 * uninstalled.
 */
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
    public class Supersede
    {
        public Supersede(
            string appModelName, 
            string productName,
            IEnumerable<string> deploymentTypes)
        {
            this.AppModelName = appModelName;
            this.ProductName = productName;
            this.DeploymentTypes = deploymentTypes;
            this.Superseded = false;
            this.Uninstall = false;
        }

        public string AppModelName { get; private set; }

        public string ProductName { get; private set; }

        public bool Superseded { get; set; }

        public bool Uninstall { get; set; }

        public IEnumerable<string> DeploymentTypes { get; private set; }

    }
}
