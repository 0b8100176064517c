namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Application.
	/// </summary>
	public class ApplicationInfo
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="modelName">Application ModelName.</param>
		/// <param name="localizedDisplayName">Application LocalizedDisplayName.</param>
		/// <param name="manufacturer">Application Manufacturer.</param>
		/// <param name="isSuperseding">True if this delpoyment type is superseding the previous ones.</param>
		public ApplicationInfo(string modelName, string localizedDisplayName, string manufacturer, bool isSuperseding)
		{
			// Values are stored unchecked; null or empty strings are accepted.
			this.ModelName = modelName;
			this.LocalizedDisplayName = localizedDisplayName;
			this.Manufacturer = manufacturer;
			// Fixed for the object's lifetime; there is no setter outside the constructor.
			this.IsSuperseding = isSuperseding;
		}

		/// <summary>
		/// Application ModelName.
		/// </summary>
		public string ModelName { get; private set; }

		/// <summary>
		/// Application LocalizedDisplayName.
		/// </summary>
		public string LocalizedDisplayName { get; private set; }

		/// <summary>
		/// Application Manufacturer.
		/// </summary>
		public string Manufacturer { get; private set; }

		/// <summary>
		/// True if this delpoyment type is superseding the previous ones.
		/// </summary>
		public bool IsSuperseding { get; private set; }
	}
}
