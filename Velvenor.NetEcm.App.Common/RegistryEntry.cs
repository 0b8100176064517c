/*
 * Immutable location of a registry value as hive, key and value name strings. Clone returns a new
 * instance with the same three strings, as CustomRequirement.Clone relies on.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class RegistryEntry
	{
		public RegistryEntry(string hive, string key, string valueName)
		{
			Hive = hive;
			Key = key;
			ValueName = valueName;
		}

		public string Hive { get; private set; }
		public string Key { get; private set; }
		public string ValueName { get; private set; }

		public RegistryEntry Clone()
		{
			return new RegistryEntry(this.Hive, this.Key, this.ValueName);
		}
	}
}
