/*
 * Runs netECM's console registration from start to end against the ConfigMgr stub, and checks the
 * parts it is built from: collection codes, the mapping of deployment types to SCCM data, and the
 * exit codes of failing runs. Tests that register take their host name from TestSupport.NewHost,
 * while tests that only build data use the host name host. The Register helper expects a
 * ConsoleRegistrationException and returns its exit code, so it only suits runs that must fail.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Velvenor.NetEcm.App;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.RegistrationWizard;
using Velvenor.NetEcm.App.Sccm;
using Xunit;
using CollectionType = Velvenor.NetEcm.App.Common.CollectionType;
using PrimaryDeviceCondition = Velvenor.NetEcm.App.Common.PrimaryDeviceCondition;

namespace NetEcm.Tests
{
	public class ConsoleRegistrationTests
	{
		private static readonly ProductInfo Product = new ProductInfo("Acme", "Tool", "1.0", "1");

		private static ConfigManager ConfigWithSelectedRequirement(SccmSiteInfo site)
		{
			var config = TestSupport.Config(site);
			var requirement = config.CustomRequirements.Single();
			// Without this choice the custom requirement has no selected option, and registration
			// fails with DeploymentTypeConfigurationError, as
			// CommandLineChoicesGiveTheirErrorCodes shows with the plain TestSupport.Config.
			requirement.Options.Select(requirement.Options.Single());
			return config;
		}

		private static string TwoDeploymentTypes(SccmSiteInfo site)
		{
			// P_de_x64 gets a launcher config and P_ML_x86 gets none, giving one launcher and one
			// script deployment type under the site's development directory.
			string path = TestSupport.Application(site.DevelopmentDirectory, Product, "P_de_x64", "P_ML_x86");
			TestSupport.WriteLauncherConfig(Path.Combine(path, "Deploy", "P_de_x64"), Product, DeploymentTypeInfo.Parse("P_de_x64", '_'));
			return path;
		}

		private static ErrorCode Register(ConfigManager config, string site, string path, string collection = null)
		{
			var arguments = new Arguments { SccmSiteName = site, ApplicationPath = path, CollectionCommand = collection };
			var manager = new ConsoleRegistrationManager(arguments, config, new ProductVariableResolver(config));
			return Assert.Throws<ConsoleRegistrationException>(() => manager.RegisterApplication()).ExitCode;
		}

		private static Command WriteVariables(string fileName)
		{
			// Writes the four variables one folder above the working directory. The test reads
			// them from DeploymentDirectory/Acme, so each command runs in the copied
			// Acme_Tool_1.0_1 folder.
			return new Command(fileName, "/bin/sh", "-c \"echo $MANUFACTURER $PRODUCTNAME $VERSION $PACKAGEVERSION > ../" + fileName + "\"", 10, new[] { 0 });
		}

		[Fact]
		public void RegistersAnApplicationWithItsCollectionsFromTheCommandLine()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("console"), TestSupport.NewHost());
			site.CollectionTemplates = new[] { new CollectionTemplate(string.Empty, CollectionAction.Install, false, true), new CollectionTemplate("Uninstall", CollectionAction.Uninstall, true, false) };
			site.CommandAfterCopy = WriteVariables("copy.txt");
			site.CommandAfterRegistration = WriteVariables("registration.txt");
			site.CommandAfterAddingCollection = WriteVariables("collection.txt");
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
			}
			TestSupport.AddDistributionPointGroup(site.HostName, "DP Group 1", "{GROUP-1}");
			site.DistributionPointGroups = new[] { "DP Group 1" };
			var config = ConfigWithSelectedRequirement(site);
			string path = TwoDeploymentTypes(site);
			// test SITE differs only in case from the Test site used below. DSWR asks for
			// required, device-targeted collections.
			var arguments = new Arguments { SccmSiteName = "test SITE", ApplicationPath = path, CollectionCommand = "DSWR" };

			new ConsoleRegistrationManager(arguments, config, new ProductVariableResolver(config)).RegisterApplication();

			Assert.True(File.Exists(Path.Combine(site.DeploymentDirectory, "Acme", "Acme_Tool_1.0_1", "Deploy", "P_de_x64", "launcherConfig.xml")));
			Assert.True(File.Exists(Path.Combine(site.DeploymentDirectory, "Acme", "Acme_Tool_1.0_1", "Deploy", "P_ML_x86", "install.cmd")));
			foreach (string command in new[] { "copy.txt", "registration.txt", "collection.txt" })
			{
				// The commands run after copying, after registration and after adding the
				// collection, and all three saw the same variables.
				Assert.Equal("Acme Tool 1.0 1", File.ReadAllText(Path.Combine(site.DeploymentDirectory, "Acme", command)).Trim());
			}

			var application = TestSupport.SiteObjects(site.HostName, "SMS_Application").Single();
			Assert.Equal("Acme Tool 1.0 1", TestSupport.Property(application, "LocalizedDisplayName"));
			// Ordinal sorting fixes the order: uppercase M (77) sorts before lowercase d (100), so
			// P ML x86 comes first.
			Assert.Equal(new[] { "Acme Tool 1.0 1 - P ML x86", "Acme Tool 1.0 1 - P de x64" },
				TestSupport.SiteObjects(site.HostName, "SMS_DeploymentType").Select(d => TestSupport.Property(d, "LocalizedDisplayName")).OrderBy(n => n, System.StringComparer.Ordinal));
			// The content package's ID appears in the PackageIDs of the distribution point group
			// named in site.DistributionPointGroups.
			Assert.Equal(TestSupport.Property(TestSupport.SiteObjects(site.HostName, "SMS_ContentPackage").Single(), "PackageID"),
				TestSupport.Property(TestSupport.SiteObjects(site.HostName, "SMS_DPGroupInfo").Single(), "PackageIDs"));
			var deployments = TestSupport.SiteObjects(site.HostName, "SMS_ApplicationAssignment").ToList();
			// There is one deployment per template, named with the DSR prefix plus the template's
			// suffix. The W of DSWR does not appear in the names.
			Assert.Equal(new[] { "DSR Acme Tool 1.0", "DSR Acme Tool 1.0 Uninstall" }, deployments.Select(d => TestSupport.Property(d, "CollectionName")));
			// The Uninstall template's deployment is stored with DesiredConfigType 2 and
			// wake-on-LAN enabled.
			Assert.Equal("2", TestSupport.Property(deployments[1], "DesiredConfigType"));
			Assert.Equal("True", TestSupport.Property(deployments[1], "WoLEnabled"));

			// SDMPackageXML holds the application's digest. Its launcher deployment type carries
			// the primary device, x64 and selected Department requirements.
			var digest = XElement.Parse(TestSupport.Property(application, "SDMPackageXML"));
			var launcher = digest.Elements("DeploymentType").Single(d => ((string)d.Element("Title")).EndsWith("P de x64"));
			Assert.Equal("RunLauncher.exe /install", (string)launcher.Descendants("InstallCommandLine").Single());
			var requirements = launcher.Element("Requirements").Elements().Select(r => (string)r.Attribute("DisplayName")).ToList();
			Assert.Contains("Primary device Equals True", requirements);
			Assert.Contains("X64 operating system", requirements);
			Assert.Contains("Department", requirements);

			// Registering the same application again, this time with USWA, fails with
			// ApplicationRegistrationError and leaves a single SMS_Application in the site.
			Assert.Equal(ErrorCode.ApplicationRegistrationError, Register(config, "Test site", path, "USWA"));
			Assert.Single(TestSupport.SiteObjects(site.HostName, "SMS_Application"));
		}

		[Fact]
		public void CommandLineChoicesGiveTheirErrorCodes()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("console"), TestSupport.NewHost());
			var config = ConfigWithSelectedRequirement(site);
			string path = TwoDeploymentTypes(site);

			// Other site names no configured site.
			Assert.Equal(ErrorCode.InvalidConfig, Register(config, "Other site", path));
			Assert.Equal(ErrorCode.ApplicationRegistrationError, Register(config, "Test site", Path.Combine(site.DevelopmentDirectory, "Missing")));
			Assert.Equal(ErrorCode.DeploymentTypeConfigurationError, Register(TestSupport.Config(site), "Test site", path));
			// Acme_Empty_1_1 has a Deploy folder with no deployment types, and Parent gives the
			// application folder that is passed as the path.
			Assert.Equal(ErrorCode.DeploymentTypeConfigurationError, Register(config, "Test site", Directory.CreateDirectory(Path.Combine(site.DevelopmentDirectory, "Acme", "Acme_Empty_1_1", "Deploy")).Parent.FullName));

			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				// Creates by hand the first collection the code uswa would make, so the run below
				// collides with it.
				proxy.CreateCollection("USA Acme Tool 1.0", "Software", "Acme", 1, "All Users");
			}
			Assert.Equal(ErrorCode.CollectionAlreadyExists, Register(config, "Test site", path, "uswa"));
			// No deployment folder exists afterwards, so the existing collection was found before
			// any files were copied.
			Assert.False(Directory.Exists(site.DeploymentDirectory));
		}

		[Fact]
		public void CollectionCodeNamesTheCollectionsOfEachTemplate()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("codes"), "host");
			site.CollectionTemplates = new[] { new CollectionTemplate(string.Empty, CollectionAction.Install, false, true), new CollectionTemplate("Uninstall", CollectionAction.Uninstall, true, false) };
			var resolver = new ProductVariableResolver(TestSupport.Config(site));

			// uswa here in lower case and DSWR below in upper case both pass, so the code is read
			// without regard to case. The first letter picks user or device, the last picks
			// available (A) or required (R), and X is refused.
			var commands = RegistrationSteps.GetCollectionCommands("uswa", site, Product, resolver);

			// Each template gives one collection, named by the resolver with that template's
			// suffix.
			Assert.Equal(new[] { "USA Acme Tool 1.0", "USA Acme Tool 1.0 Uninstall" }, commands.Select(c => c.CollectionName));
			Assert.All(commands, c => Assert.Equal(CollectionType.UserTargeted, c.CollectionType));
			Assert.All(commands, c => Assert.False(c.IsRequired));
			Assert.Equal(CollectionAction.Uninstall, commands[1].Action);
			Assert.True(commands[1].WolEnabled);
			Assert.True(RegistrationSteps.GetCollectionCommands("DSWR", site, Product, resolver).All(c => c.IsRequired && c.CollectionType == CollectionType.DeviceTargeted));
			Assert.Throws<System.ArgumentException>(() => RegistrationSteps.GetCollectionCommands("DSWX", site, Product, resolver));
		}

		[Fact]
		public void DeploymentTypesAreMappedToTheSccmData()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("map"), "host");
			var config = ConfigWithSelectedRequirement(site);
			var steps = new RegistrationSteps(config, site);
			var data = steps.ReadApplication(TwoDeploymentTypes(site), new ProductVariableResolver(config));
			var launcherConfig = data.DeploymentConfigs.Single(c => c.Language == "de");
			// Changed after reading, so the assertion below shows that ToDeploymentData takes the
			// condition from the config it is given.
			launcherConfig.Requirements.PrimaryDeviceCondition = PrimaryDeviceCondition.NotPrimaryDevice;

			var launcher = (ScriptDeploymentData)steps.ToDeploymentData(data.ProductInfo, launcherConfig);

			Assert.Equal("Tool of Acme", data.ProductInfo.LocalizedDescription);
			Assert.Equal("Acme Tool 1.0 1 - P de x64", launcher.Name);
			Assert.Equal(Velvenor.NetEcm.App.Sccm.Architecture.x64, launcher.ReqArchitecture);
			Assert.Equal(Velvenor.NetEcm.App.Sccm.PrimaryDeviceCondition.NotPrimaryDevice, launcher.ReqPrimaryDevice);
			Assert.Equal(new[] { "de" }, launcherConfig.Requirements.Iso639LanguageCodes);
			Assert.Equal(launcherConfig.Requirements.Cultures, launcher.ReqLanguages);
			var requirement = launcher.ReqCustomRequirements.Single();
			Assert.Equal("SALES", requirement.Value);
			Assert.Equal(@"SOFTWARE\Velvenor", requirement.RegistryKey);
			// PathContent points into the deployment directory, where registration copies the
			// application, not into the development directory it was read from.
			Assert.Equal(Path.Combine(site.DeploymentDirectory, "Acme", "Acme_Tool_1.0_1", "Deploy", "P_de_x64"), launcher.PathContent);
			// Exit code 1641 maps to the hard reboot class.
			var hardReboot = launcher.ExitCodes.Single(e => e.Code == 1641);
			Assert.Equal(Microsoft.ConfigurationManagement.ApplicationManagement.ExitCodeClass.HardReboot, hardReboot.Class);
			var detection = (Velvenor.NetEcm.App.Sccm.RegistryDetectionMethod)launcher.DetectionMethod;
			Assert.Equal(RegistryValueType.Integer, detection.ValueType);
			// Launcher detection reads an integer registry value under a key ending in the full
			// folder name. The script type below uses a string value and does not run as a 32-bit
			// process, although it is x86.
			Assert.EndsWith("Acme_Tool_1.0_1_P_de_x64", detection.Key);

			var script = (ScriptDeploymentData)steps.ToDeploymentData(data.ProductInfo, data.DeploymentConfigs.Single(c => c.Language == "ML"));
			Assert.False(script.RunProgramAs32BitProcess);
			Assert.Equal(RegistryValueType.String, ((Velvenor.NetEcm.App.Sccm.RegistryDetectionMethod)script.DetectionMethod).ValueType);
		}
	}
}
