/*
 * Holds the data for an App-V deployment type. The shared requirement settings go to the base
 * class, tagged as DeploymentDataType.Appv, and this class adds the package file and the content
 * handling mode, both fixed after construction.
 */
using System.Collections.Generic;
using System.Globalization;
using Microsoft.ConfigurationManagement.ApplicationManagement;

namespace Velvenor.NetEcm.App.Sccm
{
    /// <summary>
    /// AppV installer interface.
    /// </summary>
	public class AppVDeploymentData : AbstractDeploymentData
	{
		public AppVDeploymentData(string productName,
								  string deploymentTypeName,
								  int reqArchitecture,
								  int reqPrimaryDevice,
								  IEnumerable<CultureInfo> reqLanguages,
								  IEnumerable<CustomRequirement> reqCustomRequirements,
								  bool persistContentInClientCache,
								  string appvFile,
								  int contentHandlingModeValue)
		:
			base(DeploymentDataType.Appv,
				productName,
				deploymentTypeName,
				reqArchitecture,
				reqPrimaryDevice,
				reqLanguages,
				reqCustomRequirements,
				persistContentInClientCache)
		{	
			this.AppVFile = appvFile;
			// The cast accepts any integer, and a value with no named ContentHandlingMode member
			// is kept unchanged rather than rejected.
			this.ContentHandlingMode = (ContentHandlingMode)contentHandlingModeValue;
		}

		public string AppVFile { get; private set; }

		public ContentHandlingMode ContentHandlingMode { get; private set; }
	}
}
