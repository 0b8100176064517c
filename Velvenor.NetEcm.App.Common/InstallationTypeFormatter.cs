/*
 * Maps InstallationType to the one-letter codes P and V, and parses those codes or the full words
 * back.
 */
using System;
using System.Globalization;

namespace Velvenor.NetEcm.App.Common
{
	public static class InstallationTypeFormatter
	{
		/// <summary>
		/// Values other than Physical and Virtual give an empty string.
		/// </summary>
		public static string ToString(InstallationType installationType)
		{
			switch (installationType)
			{
				case InstallationType.Physical:
					return "P";
				case InstallationType.Virtual:
					return "V";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Matching is case-insensitive under the invariant culture; for example, "virtual" gives
		/// Virtual. Any other text throws ArgumentException, and null throws from ToUpperInvariant.
		/// </summary>
		public static InstallationType Parse(string value)
		{
			switch (value.ToUpperInvariant())
			{
				case "P":
				case "PHYSICAL":
					return InstallationType.Physical;
				case "V":
				case "VIRTUAL":
					return InstallationType.Virtual;
				default:
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid value '{0}'", value));
			}
		}
	}
}
