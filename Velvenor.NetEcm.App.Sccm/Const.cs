/*
 * Holds fixed identifiers and description texts as constants, grouped in nested structs by the
 * condition or category they belong to.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	static class Const
	{
		public const string GlobalAuthoringScopeID = "GLOBAL";

		public struct CategoryInstance
		{			
			public const string Name = "Custom";
		}

		public struct OSArchitecture
		{			
			public const string ScopeID = "ScopeID_IsX64OS";
			public const string LogicalName = "IsX64OS";
			/// <summary>
			/// Equals ScopeID, a slash, then LogicalName, so change it together with those two.
			/// </summary>
			public const string CIUniqueID = "ScopeID_IsX64OS/IsX64OS";
			public const string Description = "X64 operating system";			
		}

		public struct OSLanguage
		{			
			public const string LogicalName = "OSLanguage";
			public const string SettingLogicalName = "OSLanguage_Setting_LogicalName";
			public const string Description = "Operating system language";			
		}

		public struct PrimaryDevice
		{			
			public const string LogicalName = "PrimaryDevice";
			public const string SettingLogicalName = "PrimaryDevice_Setting_LogicalName";
			/// <summary>
			/// Contains a {0} placeholder, so it must go through a format call before display.
			/// </summary>
			public const string Description = "Primary device Equals {0}";		
		}
	}
}
