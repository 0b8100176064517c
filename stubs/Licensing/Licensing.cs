// Stand-in for Velvenor's licensing library (Velvenor.NetEcm.Licensing.Client and .Common): only the
// members that netECM's Program.cs and LicenseInfo.cs use. It holds no key and no way to make one:
// LicenseReader.Instance.ReadKey refuses every key, so nothing passes the licence check.
using System;
using System.Collections.Generic;

namespace Velvenor.NetEcm.Licensing.Common
{
	public enum ComponentType
	{
		NetEcmApp
	}

	public enum EditionType
	{
		Standard
	}

	public enum PropertyName
	{
		NumComputerSites,
		NumApplications
	}

	public class SoftwareVersion
	{
		public SoftwareVersion(Version version)
		{
			Version = version;
		}

		public Version Version { get; private set; }

		public override string ToString()
		{
			return Version.ToString();
		}
	}

	public class LicenseProperty
	{
		public string StringValue { get; set; }
	}
}

namespace Velvenor.NetEcm.Licensing.Client
{
	using Velvenor.NetEcm.Licensing.Common;

	public class LicenseKeyData
	{
		public ComponentType ComponentType { get; set; }
		public EditionType EditionType { get; set; }
		public string Provider { get; set; }
		public string Creator { get; set; }
		public DateTime DateCreated { get; set; }
		public DateTime LicenseStart { get; set; }
		public DateTime LicenseEnd { get; set; }
		public string Customer { get; set; }
		public SoftwareVersion SoftwareVersion { get; set; }
		public IDictionary<PropertyName, LicenseProperty> PropertyCollection { get; set; }
	}

	public sealed class LicenseReader
	{
		private static readonly LicenseReader instance = new LicenseReader();

		private LicenseReader()
		{
		}

		public static LicenseReader Instance
		{
			get { return instance; }
		}

		/// <summary>The stand-in has no licence server and no keys: every key is refused.</summary>
		public LicenseKeyData ReadKey(ComponentType componentType, string licenseKey)
		{
			throw new InvalidOperationException("License key refused: the licensing stand-in accepts no key.");
		}
	}
}
