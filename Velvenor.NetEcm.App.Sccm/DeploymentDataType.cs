/*
 * Lists the deployment data kinds; ScriptDeploymentData passes Script to its base.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public enum DeploymentDataType
	{
		Script,
		Msi,
		Appv
	}
}
