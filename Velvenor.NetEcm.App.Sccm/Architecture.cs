/*
 * Names processor architectures with explicit numbers; x99 is zero, the default value.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public enum Architecture
	{
		x99 = 0,
		x86 = 86,
		x64 = 64
	}
}
