/*
 * Carries the settings for a new SCCM application in read-only form. Every value is set once in
 * the constructor and only read afterwards, and the default language is turned into a CultureInfo
 * up front.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Velvenor.NetEcm.App.Sccm
{
	public class ApplicationData
	{
		public ApplicationData(string name,
							   string manufacturer,
							   string softwareVersion,
							   string localizedApplicationName,
							   string localizedDescription,
							   string defaultLanguage,
							   bool autoInstall,
							   IDictionary<string, bool> supersededAppModelNames)
		{
			this.Name = name;
			this.Manufacturer = manufacturer;
			this.SoftwareVersion = softwareVersion;
			this.LocalizedApplicationName = localizedApplicationName;
			this.LocalizedDescription = localizedDescription;
			// Passing false means user overrides of the culture's settings are ignored; an unknown
			// culture name throws CultureNotFoundException here, at construction time.
			this.DefaultLanguage = new CultureInfo(defaultLanguage, false);
			this.AutoInstall = autoInstall;
			// The caller's dictionary reference is stored as is, so later changes the caller makes
			// to it show up here.
			this.SupersededAppModelNames = supersededAppModelNames;
		}

		public string Name { get; private set; }

		public string Manufacturer { get; private set; }

		public string SoftwareVersion { get; private set; }

		public string LocalizedApplicationName { get; private set; }

		public string LocalizedDescription { get; private set; }

		public CultureInfo DefaultLanguage { get; private set; }

		public bool AutoInstall { get; private set; }

		public IDictionary<string, bool> SupersededAppModelNames { get; private set; }
	}
}
