/*
 * Lists the two detection method kinds: registry value or product code.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public enum DetectionMethodType
	{		
		Registry,
		ProductCode
	}
}
