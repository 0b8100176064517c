/*
 * Detection method of the Registry kind, holding a key, a value name, a value string and its
 * RegistryValueKind, all changeable after construction.
 */
using Microsoft.Win32;

namespace Velvenor.NetEcm.App.Common
{
	public class RegistryDetectionMethod : AbstractDetectionMethod
	{
		public RegistryDetectionMethod(string key, RegistryValueKind valueKind, string valueName, string value)
			: base(DetectionMethodType.Registry)
		{
			Key = key;
			ValueKind = valueKind;
			ValueName = valueName;
			Value = value;
		}

		public string Key { get; set; }
		public string ValueName { get; set; }
		public RegistryValueKind ValueKind { get; set; }
		public string Value { get; set; }
	}
}
