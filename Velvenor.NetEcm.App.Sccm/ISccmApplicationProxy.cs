/*
 * Declares lookup, existence check and creation of applications; SccmProxy forwards each member
 * unchanged to an inner implementation. AddApplication accepts any number of deployment data
 * items.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Velvenor.NetEcm.App.Sccm
{
	public interface ISccmApplicationProxy
	{
		ApplicationInfo GetApplicationByName(string localizedApplicationName);

		string AddApplication(ApplicationData applicationData, Image icon,
			params AbstractDeploymentData[] deploymentDataList);
		
		Dictionary<string, string> GetApplicationsByManufacturerAndProductName(string manufacturer, string productName);

		bool IsApplicationNameExisting(string applicationName);		
	}
}
