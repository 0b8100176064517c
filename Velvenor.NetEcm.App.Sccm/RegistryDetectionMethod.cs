namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Registry setting detection method.
	/// </summary>
	public class RegistryDetectionMethod : AbstractDetectionMethod
	{
 
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="key">Registry key.</param>
		/// <param name="valueName">Value name.</param>
		/// <param name="valueType">Value type.</param>
		/// <param name="value">Value.</param>
		public RegistryDetectionMethod(string key, string valueName, RegistryValueType valueType, string value)
		:
			base(DetectionMethodType.Registry)
		{
			// Type is already Registry, set by the base constructor.
			this.Key = key;
			this.ValueName = valueName;
			this.ValueType = valueType;
			// Value stays a string whatever ValueType says; it is not parsed or checked here.
			this.Value = value;
		}

		/// <summary>
		/// Registry key.
		/// </summary>
		public string Key { get; private set; }

		/// <summary>
		/// Value name.
		/// </summary>
		public string ValueName { get; private set; }

		/// <summary>
		/// Value type.
		/// </summary>
		public RegistryValueType ValueType { get; private set; }

        /// <summary>
        /// Value.
        /// </summary>
        public string Value { get; private set; }
    }
}
