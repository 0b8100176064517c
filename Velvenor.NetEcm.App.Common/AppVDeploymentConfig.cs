/*
 * Deployment configuration of the AppV kind that adds a file path and a fast-network option, which
 * starts as Download until a caller changes it.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class AppVDeploymentConfig : AbstractDeploymentConfig
	{
		public AppVDeploymentConfig(DeploymentTypeInfo deploymentTypeInfo)
			: base(deploymentTypeInfo, DeploymentConfigType.AppV)
		{
			DeploymentOptionFastNetwork = DeploymentOptionFastNetwork.Download;
		}

		public string AppVFile { get; set; }
		public DeploymentOptionFastNetwork DeploymentOptionFastNetwork { get; set; }
	}
}
