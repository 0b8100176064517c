/*
 * Three primary device options; AllDevices is zero and so the default.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public enum PrimaryDeviceCondition
	{
		AllDevices = 0,
		IsPrimaryDevice = 1,
		NotPrimaryDevice = 2
	}
}
