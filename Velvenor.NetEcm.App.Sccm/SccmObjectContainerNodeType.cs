/*
 * Gives object kinds their numeric container node type codes; MoveConsoleFolderItem takes one to
 * tell which kind of item it moves. The values are sparse and explicit, so no member's number
 * depends on its position.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	enum SccmObjectContainerNodeType
	{
		SMS_Package = 2,
		SMS_Advertisement = 3,
		SMS_Query = 7,
		SMS_Report = 8,
		SMS_MeteredProductRule = 9,
		SMS_ConfigurationItem = 11,
		SMS_OperatingSystemInstallPackage = 14,
		SMS_StateMigration = 17,
		SMS_ImagePackage = 18,
		SMS_BootImagePackage = 19,
		SMS_TaskSequencePackage = 20,
		SMS_DeviceSettingPackage = 21,
		SMS_DriverPackage = 23,
		SMS_Driver = 25,
		SMS_Application = 31,
		SMS_SoftwareUpdate = 1011,
		SMS_Collection_Device = 5000,
		SMS_Collection_User = 5001,
		SMS_ApplicationLatest = 6000
	}	
}
