/*
 * Numbers the two collection targets, users as 1 and devices as 2.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	enum CollectionType
	{
		UserTargeted = 1,
		DeviceTargeted = 2
	}
}
