/*
 * Fast-network deployment options, with explicit numeric values starting at one.
 */
namespace Velvenor.NetEcm.App.Common
{
    public enum DeploymentOptionFastNetwork
    {
        Download = 1,
        DownloadContentForStreaming = 2
    }
}
