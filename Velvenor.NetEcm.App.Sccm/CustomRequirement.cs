using System.Text;

namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Custom need.
	/// </summary>
	public class CustomRequirement
	{
		/// <summary>
		/// Name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Registry hive.
		/// </summary>
		public string RegistryHive { get; set; }

		/// <summary>
		/// Registry key.
		/// </summary>
		public string RegistryKey { get; set; }

		/// <summary>
		/// Registry value name.
		/// </summary>
		public string RegistryValueName { get; set; }

		/// <summary>
		/// Value.
		/// </summary>
        public string Value { get; set; }

		/// <summary>
		/// True if OS architecture is 64bit.
		/// </summary>
		public bool Is64Bit { get; set; }

		private string logicalName;

		/// <summary>
		/// Logical name.
		/// </summary>
		public string LogicalName
		{
			get
			{
				// The value is computed from Name on first read and then cached, so later changes
				// to Name are ignored. An empty result is not cached and is recomputed on every
				// read. A null Name throws here.
				if (string.IsNullOrEmpty(this.logicalName))
				{
					this.logicalName = RemoveSpecialCharacters(this.Name);
				}

				return this.logicalName;
			}
		}

		/// <summary>
		/// SCCM ScopeID.
		/// </summary>
		public string ScopeID
		{
			get { return "ScopeID_" + this.LogicalName; }
		}

		/// <summary>
		/// SCCM CI_UniqueID.
		/// </summary>
		public string CI_UniqueID
		{
			// Example: Name "My App-2" gives "ScopeID_MyApp2/MyApp2".
			get { return this.ScopeID + "/" + this.LogicalName; }
		}

		/// <summary>
		/// Remove special characters from string.
		/// </summary>
		/// <param name="str">String.</param>
		/// <returns>String with no special characters.</returns>
		private static string RemoveSpecialCharacters(string str)
		{
			StringBuilder sb = new StringBuilder();

			foreach (char c in str)
			{
				// Only ASCII letters, digits and underscore are kept. Accented letters, spaces and
				// hyphens are dropped.
				if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_')
				{
					sb.Append(c);
				}
			}

			return sb.ToString();
		}
	}
}
