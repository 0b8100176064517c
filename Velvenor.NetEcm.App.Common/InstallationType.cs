/*
 * Distinguishes physical from virtual installation of an application.
 */
namespace Velvenor.NetEcm.App.Common
{
    public enum InstallationType
    {
        Physical,
        Virtual
    }
}
