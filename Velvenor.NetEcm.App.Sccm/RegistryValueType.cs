/*
 * Two registry value kinds: String is zero, Integer is one.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public enum RegistryValueType
	{
		String = 0,
		Integer = 1
	}
}
