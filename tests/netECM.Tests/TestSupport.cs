/*
 * Gives each test its own temporary folder, random host name, site record and complete
 * ConfigManager, and reads and edits the per-host XML site files under StandInDir. The static
 * constructor points SCCM_STANDIN_DIR at that folder before any helper runs. Code in this process
 * therefore sees the variable, and child processes started later inherit it. Application and
 * WriteLauncherConfig build application folders on disk in the layout the app reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Velvenor.NetEcm.App.Common;

namespace NetEcm.Tests
{
	/// <summary>Temporary folders, a configuration and application folders made for the tests.</summary>
	internal static class TestSupport
	{
		/// <summary>
		/// Static field initializers run before the static constructor body, so the folder already
		/// exists when the environment variable is set to it.
		/// </summary>
		public static readonly string StandInDir = NewFolder("standin");

		static TestSupport()
		{
			Environment.SetEnvironmentVariable("SCCM_STANDIN_DIR", StandInDir);
		}

		public static string NewFolder(string name)
		{
			// A GUID in "N" format, 32 hex digits without dashes, keeps the folders of different
			// tests and runs apart under one netecm-tests folder.
			string path = Path.Combine(Path.GetTempPath(), "netecm-tests", name + "-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		public static string NewHost()
		{
			// Eight hex digits of a new GUID, giving a name such as site3f9a0c12, give each test
			// its own host and so its own site file name.
			return "site" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		public static SccmSiteInfo Site(string root, string hostName)
		{
			// The description template "%PRODUCTNAME% of %MANUFACTURER%" yields "<product> of
			// <manufacturer>", which the wizard test reads back in its description box.
			return new SccmSiteInfo
			{
				DisplayName = "Test site",
				HostName = hostName,
				DevelopmentDirectory = Path.Combine(root, "dev"),
				DeploymentDirectory = Path.Combine(root, "deploy"),
				DistributionPointGroups = new string[0],
				CollectionTemplates = new[] { new CollectionTemplate(string.Empty, CollectionAction.Install, false, true) },
				LocalizedApplicationDescriptionTemplate = "%PRODUCTNAME% of %MANUFACTURER%"
			};
		}

		public static ConfigManager Config(params SccmSiteInfo[] sites)
		{
			// Uses the first site, or null when none is given, which the next overload turns into
			// an empty site list, and leaves all three template paths empty.
			return Config(sites.FirstOrDefault(), string.Empty, string.Empty, string.Empty);
		}

		public static ConfigManager Config(SccmSiteInfo site, string documentationTemplate, string deployTemplatePhysical, string deployTemplateVirtual, bool performListCollection = true)
		{
			var sites = site == null ? new SccmSiteInfo[0] : new[] { site };
			// The Department requirement is required and has one option, so the wizard refuses to
			// leave the deployment types page until an option is chosen.
			var customRequirement = new CustomRequirement { Name = "Department", RegistryEntry = new RegistryEntry("HKEY_LOCAL_MACHINE", @"SOFTWARE\Velvenor", "Department"), IsRequired = true };
			customRequirement.Options.Add(new RequirementOption { Name = "Sales", Value = "SALES" });
			var success = new[] { new ReturnCode(0, ReturnCodeType.Success, "Success", string.Empty), new ReturnCode(3010, ReturnCodeType.SoftReboot, "Reboot", string.Empty) };
			// The user collection configuration comes before the device one. Their patterns give
			// names such as "USR <manufacturer> Tool 2.0", and performListCollection feeds the
			// last flag of CollectionDialogConfiguration.
			return new ConfigManager(sites, new[] { "de", "en" }, new HashSet<CustomRequirement> { customRequirement },
				new LauncherConfiguration(true, @"SOFTWARE\Velvenor\Launcher", success), new ScriptConfiguration(false, success),
				new MsiConfiguration(success), new AppVConfiguration(false), documentationTemplate, deployTemplatePhysical, deployTemplateVirtual, "KEY",
				new CultureInfo("de-DE"),
				new CollectionConfiguration("All Users", "Software/Required", "USR %MANUFACTURER% %PRODUCTNAME% %VERSION%", "Software/Available", "USA %MANUFACTURER% %PRODUCTNAME% %VERSION%"),
				new CollectionConfiguration("All Systems", "Software/Required", "DSR %MANUFACTURER% %PRODUCTNAME% %VERSION%", "Software/Available", "DSA %MANUFACTURER% %PRODUCTNAME% %VERSION%"),
				new LauncherRegistrationConfiguration(), new CollectionDialogConfiguration(true, true, performListCollection));
		}

		/// <summary>Makes developmentDirectory\Manufacturer\Manufacturer_Product_Version_Package with the named deployment-type folders.</summary>
		public static string Application(string developmentDirectory, ProductInfo product, params string[] deploymentTypes)
		{
			// product.Join('_') gives the manufacturer, product, version and package joined by
			// underscores, and every deployment-type folder gets an install.cmd so it is not
			// empty.
			string path = Path.Combine(developmentDirectory, product.Manufacturer, product.Join('_'));
			foreach (string deploymentType in deploymentTypes)
			{
				string folder = Path.Combine(path, "Deploy", deploymentType);
				Directory.CreateDirectory(folder);
				File.WriteAllText(Path.Combine(folder, "install.cmd"), "echo install");
			}
			return path;
		}

		public static void WriteLauncherConfig(string folder, ProductInfo product, DeploymentTypeInfo deploymentType)
		{
			// value builds an element that holds its content in a value attribute, the shape every
			// metadata entry uses.
			Func<string, string, XElement> value = (name, v) => new XElement(name, new XAttribute("value", v));
			// A null ConfigurationName is written as an empty value, and the install task carries
			// a single exit code entry.
			new XElement("launcherConfig",
				new XElement("metadata", value("manufacturer", product.Manufacturer), value("productName", product.ProductName),
					value("version", product.ProductVersion), value("packageVersion", product.PackageVersion),
					value("configurationName", deploymentType.ConfigurationName ?? string.Empty), value("installationType", "P"),
					value("language", deploymentType.Language), value("architecture", deploymentType.Architecture.ToString())),
				new XElement("installTask", new XElement("exitCode", new XAttribute("value", 1641), new XAttribute("codeType", "HardReboot"))))
				.Save(Path.Combine(folder, "launcherConfig.xml"));
		}

		public static XElement SiteFile(string hostName)
		{
			// The whole file is loaded on each call, so every read sees the last saved state.
			return XElement.Load(Path.Combine(StandInDir, hostName + ".xml"));
		}

		public static IEnumerable<XElement> SiteObjects(string hostName, string className)
		{
			// Casting a missing class attribute to string gives null, which matches no class name.
			return SiteFile(hostName).Elements("object").Where(o => (string)o.Attribute("class") == className);
		}

		public static string Property(XElement siteObject, string name)
		{
			// Returns the text of the first property with that name, or null when the object has
			// none.
			return siteObject.Elements("property").Where(p => (string)p.Attribute("name") == name).Select(p => p.Value).FirstOrDefault();
		}

		/// <summary>Writes a distribution point group into a stand-in site's file, as a site's own setup.</summary>
		public static void AddDistributionPointGroup(string hostName, string name, string groupId)
		{
			// Loads, appends and saves the file back, so the host's file must already exist when
			// this is called.
			var site = SiteFile(hostName);
			site.Add(new XElement("object", new XAttribute("class", "SMS_DPGroupInfo"),
				new XElement("property", new XAttribute("name", "Name"), name),
				new XElement("property", new XAttribute("name", "GroupID"), groupId)));
			site.Save(Path.Combine(StandInDir, hostName + ".xml"));
		}
	}
}
