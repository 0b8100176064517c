/*
 * Declares deployment type lookups by application model name and creation of one deployment type;
 * SccmProxy forwards each member to an inner implementation built on the global condition proxy.
 */
using System.Collections.Generic;

using Microsoft.ConfigurationManagement.ApplicationManagement;

namespace Velvenor.NetEcm.App.Sccm
{
	public interface ISccmDeploymentTypeProxy
	{
		IEnumerable<string> GetDeploymentTypesByApplication(string modelName);

		string GetDeploymentTypeLogicalNameByApplicationAndName(string modelName, string deploymentTypeName);

		DeploymentType CreateDeploymentType(Application application, AbstractDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames);
	}
}
