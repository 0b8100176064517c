/*
 * Immutable, validated metadata read from a launcher config, with a ToString that joins the fields
 * into one underscore-separated key.
 */
using System;
using System.Text;

namespace Velvenor.NetEcm.App.Common
{
	public class MetadataInfo
	{
		/// <summary>
		/// Checks run in order, so the first null or empty field is the one reported, through an
		/// ArgumentException without a parameter name. configurationName is the only string allowed
		/// to be null or empty, and installationType is not checked.
		/// </summary>
		public MetadataInfo(string manufacturer, string productName, string version, string packageVersion, string configurationName,
							InstallationType installationType, string language, string architecture)
		{
			if (string.IsNullOrEmpty(manufacturer))
				throw new ArgumentException("manufacturer is null or empty");

			if (string.IsNullOrEmpty(productName))
				throw new ArgumentException("productName is null or empty");

			if (string.IsNullOrEmpty(version))
				throw new ArgumentException("version is null or empty");

			if (string.IsNullOrEmpty(packageVersion))
				throw new ArgumentException("packageVersion is null or empty");

			if (string.IsNullOrEmpty(language))
				throw new ArgumentException("language is null or empty");

			if (string.IsNullOrEmpty(architecture))
				throw new ArgumentException("architecture is null or empty");

			this.Manufacturer = manufacturer;
			this.ProductName = productName;
			this.Version = version;
			this.PackageVersion = packageVersion;
			this.InstallationType = installationType;
			this.ConfigurationName = configurationName;
			this.Language = language;
			this.Architecture = architecture;
		}

		public string Manufacturer { get; private set; }
		public string ProductName { get; private set; }
		public string Version { get; private set; }
		public string PackageVersion { get; private set; }
		public string ConfigurationName { get; private set; }
		public InstallationType InstallationType { get; private set; }
		public string Language { get; private set; }
		public string Architecture { get; private set; }

		/// <summary>
		/// Example: manufacturer "Mfr", product "Tool", version "1.0", package "2", no
		/// configuration name, Physical, language "EN", architecture "x64" gives
		/// "Mfr_Tool_1.0_2_P_EN_x64". With configuration name "Full" it gives
		/// "Mfr_Tool_1.0_2_Full_P_EN_x64".
		/// </summary>
		public override string ToString()
		{
			const char joinChar = '_';
			var valueBuilder = new StringBuilder();
			valueBuilder.Append(Manufacturer);
			valueBuilder.Append(joinChar);
			valueBuilder.Append(ProductName);
			valueBuilder.Append(joinChar);
			valueBuilder.Append(Version);
			valueBuilder.Append(joinChar);
			valueBuilder.Append(PackageVersion);
			valueBuilder.Append(joinChar);
			// The configuration segment and its separator are skipped together, so an empty name
			// never produces a doubled underscore.
			if (!string.IsNullOrEmpty(ConfigurationName))
			{
				valueBuilder.Append(ConfigurationName);
				valueBuilder.Append(joinChar);
			}
			// Written as P or V; other installation types leave this segment empty.
			valueBuilder.Append(InstallationTypeFormatter.ToString(InstallationType));
			valueBuilder.Append(joinChar);
			valueBuilder.Append(Language);
			valueBuilder.Append(joinChar);
			valueBuilder.Append(this.Architecture);

			return valueBuilder.ToString();
		}
	}
}
