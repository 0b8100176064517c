/*
 * Kinds of deployment configuration; ScriptDeploymentConfig accepts only Script or Launcher.
 */
namespace Velvenor.NetEcm.App.Common
{
    public enum DeploymentConfigType
    {
        Script,
        Launcher,
        AppV
    }
}
