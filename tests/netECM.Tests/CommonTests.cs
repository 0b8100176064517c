/*
 * Exercises netECM's common layer with xUnit: it reads an application's deployment types from its
 * Deploy folders, reads and checks launcher configs, names collections, runs custom commands, and
 * creates, copies and parses the folder layout. Each test builds its files in a folder from
 * TestSupport.NewFolder and uses the product Acme Tool 1.0 with package version 1, whose folder
 * name is Acme_Tool_1.0_1. The custom command tests start /bin/sh, so they need a Unix shell.
 */
using System.IO;
using System.Linq;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.ProcessExecution;
using Xunit;

namespace NetEcm.Tests
{
	public class CommonTests
	{
		private static readonly ProductInfo Product = new ProductInfo("Acme", "Tool", "1.0", "1");

		[Fact]
		public void ReadsDeploymentTypesOfAnApplicationFromItsFolders()
		{
			string root = TestSupport.NewFolder("read");
			// The three folders cover the three kinds asserted below: P_de_x86 gets a launcher
			// config, V_ML_x99 gets an .appv file, and P_ML_x64 gets neither.
			string path = TestSupport.Application(root, Product, "P_ML_x64", "P_de_x86", "V_ML_x99");
			TestSupport.WriteLauncherConfig(Path.Combine(path, @"Deploy", "P_de_x86"), Product, DeploymentTypeInfo.Parse("P_de_x86", '_'));
			File.WriteAllText(Path.Combine(path, "Deploy", "V_ML_x99", "tool.appv"), string.Empty);

			var configs = DeploymentConfigReader.Read(path, TestSupport.Config(), Product).ToDictionary(c => c.Join('_'));

			Assert.Equal(DeploymentConfigType.Script, configs["P_ML_x64"].Type);
			var launcher = (ScriptDeploymentConfig)configs["P_de_x86"];
			Assert.Equal(DeploymentConfigType.Launcher, launcher.Type);
			Assert.Null(launcher.Warning);
			Assert.Equal("RunLauncher.exe /install", launcher.InstallationProgram);
			Assert.Equal(new[] { 0, 1641, 3010 }, launcher.ReturnCodes.Select(r => r.Value));
			Assert.Equal(new[] { "de" }, launcher.Requirements.Iso639LanguageCodes);
			Assert.Equal(DeploymentConfigType.AppV, configs["V_ML_x99"].Type);
			Assert.EndsWith("tool.appv", ((AppVDeploymentConfig)configs["V_ML_x99"]).AppVFile);
			Assert.Equal(PrimaryDeviceCondition.IsPrimaryDevice, configs["P_ML_x64"].Requirements.PrimaryDeviceCondition);

			string launcherConfig = Path.Combine(path, "Deploy", "P_de_x86", "launcherConfig.xml");
			var xml = System.Xml.Linq.XElement.Load(launcherConfig);
			var exitCode = xml.Element("installTask").Element("exitCode");
			// The first exitCode of installTask is named INIT, copied directly after itself, and
			// then renamed init, so the file holds two entries that differ only in case.
			exitCode.SetAttributeValue("name", "INIT");
			exitCode.AddAfterSelf(new System.Xml.Linq.XElement(exitCode));
			exitCode.SetAttributeValue("name", "init");
			xml.Save(launcherConfig);
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
			try
			{
				Assert.Single(LauncherConfigManager.ReadLauncherConfig(launcherConfig).InstallTaskSuccessExitCodes);
			}
			finally
			{
				// The original culture comes back even if the assertion fails, so later tests on
				// this thread don't run under tr-TR.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void LauncherConfigOfAnotherApplicationGivesAWarningInGerman()
		{
			string path = TestSupport.Application(TestSupport.NewFolder("warn"), Product, "P_ML_x64");
			// The config is written for product Other rather than Acme, so its metadata does not
			// match the folder it sits in.
			TestSupport.WriteLauncherConfig(Path.Combine(path, "Deploy", "P_ML_x64"), new ProductInfo("Other", "Tool", "1.0", "1"), DeploymentTypeInfo.Parse("P_ML_x64", '_'));

			var config = DeploymentConfigReader.Read(path, TestSupport.Config(), Product).Single();

			Assert.Equal(LanguageManager.GetString(MLExpression.WarningFolderNotMatchConfig), config.Warning);
			// This stops the check above from passing with two empty strings when the language
			// text is missing.
			Assert.False(string.IsNullOrEmpty(config.Warning));

			string launcherConfig = Path.Combine(path, "Deploy", "P_ML_x64", "launcherConfig.xml");
			// The file stays open for reading while ReadLauncherConfig reads it. The metadata text
			// joins manufacturer, product, version, package version and deployment type with '_'.
			using (File.OpenRead(launcherConfig))
			{
				Assert.Equal("Other_Tool_1.0_1_P_ML_x64", LauncherConfigManager.ReadLauncherConfig(launcherConfig).Metadata.ToString());
			}
			// An unclosed document makes reading fail. ToList forces the enumeration inside the
			// lambda, so the XmlException is raised there even if Read yields its results lazily.
			File.WriteAllText(launcherConfig, "<launcherConfig><metadata>");
			Assert.Throws<System.Xml.XmlException>(() => DeploymentConfigReader.Read(path, TestSupport.Config(), Product).ToList());
		}

		[Fact]
		public void ResolvesCollectionNameAndLocalizedDescription()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("names"), "host");
			IProductVariableResolver resolver = new ProductVariableResolver(TestSupport.Config(site));

			// D marks device-targeted and A not required; in the next line, U marks user-targeted
			// and R required. The name keeps manufacturer, product and version but leaves out
			// package version 1, and the suffix follows after a space.
			Assert.Equal("DSA Acme Tool 1.0 Uninstall", resolver.GetCollectionName(Product, CollectionType.DeviceTargeted, false, "Uninstall"));
			Assert.Equal("USR Acme Tool 1.0", resolver.GetCollectionName(Product, CollectionType.UserTargeted, true, string.Empty));
			Assert.Equal("Tool of Acme", resolver.GetLocalizedDescriptionName(Product, site));
		}

		[Fact]
		public void RunsACustomCommandWithTheApplicationsVariables()
		{
			string folder = TestSupport.NewFolder("command");
			// The shell compares the four variables with 'Acme Tool 1.0 1'. Only on a match does
			// it write its working directory to out.txt and exit with 3, the one success code; a
			// mismatch ends with status 1, and the executor throws.
			var command = new Command("check", "/bin/sh", "-c \"test \\\"$MANUFACTURER $PRODUCTNAME $VERSION $PACKAGEVERSION\\\" = 'Acme Tool 1.0 1' && pwd > out.txt && exit 3\"", 10, new[] { 3 });

			new CommandExecutor().ExecuteCustomCommand(command, new AppEnvironment(Product, folder));

			// pwd printed the full path of the folder given to AppEnvironment, so the command ran
			// there.
			Assert.Equal(Path.GetFullPath(folder), File.ReadAllText(Path.Combine(folder, "out.txt")).Trim());
		}

		[Fact]
		public void CustomCommandFailsOnAnotherExitCodeAndOnTimeout()
		{
			var environment = new AppEnvironment(Product, TestSupport.NewFolder("fail"));
			var executor = new CommandExecutor();

			var wrongCode = Assert.Throws<NetEcmAppException>(() => executor.ExecuteCustomCommand(new Command("wrong", "/bin/sh", "-c \"exit 1\"", 10, new[] { 0 }), environment));
			Assert.Equal(NetEcmAppExceptionType.CustomCommandFailed, wrongCode.Type);
			// sleep 5 outlasts the limit of 1, and the timeout reaches the caller as a
			// NetEcmAppException wrapping a TimeoutException.
			var timeout = Assert.Throws<NetEcmAppException>(() => executor.ExecuteCustomCommand(new Command("slow", "/bin/sh", "-c \"sleep 5\"", 1, new[] { 0 }), environment));
			Assert.IsType<System.TimeoutException>(timeout.InnerException);
		}

		[Fact]
		public void CreatesAndCopiesAnApplicationStructure()
		{
			string root = TestSupport.NewFolder("structure");
			string template = Path.Combine(root, "template");
			Directory.CreateDirectory(template);
			// The template's launcher config belongs to X_Y_0_0 and P_ML_x99, so the metadata
			// checked below shows that Create rewrote it for Acme and Full_P_en_x64.
			TestSupport.WriteLauncherConfig(template, new ProductInfo("X", "Y", "0", "0"), DeploymentTypeInfo.Parse("P_ML_x99", '_'));
			var deploymentType = DeploymentTypeInfo.Parse("Full_P_en_x64", '_');

			var created = ApplicationStructureHelper.Create(Path.Combine(root, "dev"), Product, new[] { deploymentType }, string.Empty, template, string.Empty).ToList();

			string appPath = Path.Combine(root, "dev", "Acme", "Acme_Tool_1.0_1");
			Assert.Contains(Path.Combine(appPath, "Deploy", "Full_P_en_x64"), created);
			var metadata = LauncherConfigManager.ReadLauncherConfig(Path.Combine(appPath, "Deploy", "Full_P_en_x64", "launcherConfig.xml")).Metadata;
			Assert.Equal("Acme_Tool_1.0_1_Full_P_en_x64", metadata.ToString());

			ApplicationStructureHelper.Copy(appPath, Path.Combine(root, "deploy"), Product, new[] { deploymentType });
			Assert.True(File.Exists(Path.Combine(root, "deploy", "Acme", "Acme_Tool_1.0_1", "Deploy", "Full_P_en_x64", "launcherConfig.xml")));
			// Copying again into the folder that now holds the application is refused.
			Assert.Throws<System.ArgumentException>(() => ApplicationStructureHelper.Copy(appPath, Path.Combine(root, "deploy"), Product, new[] { deploymentType }));
		}

		[Fact]
		public void ParsesFolderNamesAndRejectsInvalidOnes()
		{
			// The four parts are manufacturer, product, version and package version, and
			// DisplayName joins them with spaces. With only three parts, parsing is refused.
			var info = ProductInfo.Parse("Acme_Tool_1.0_2", '_', System.DateTime.UtcNow);
			Assert.Equal("Acme Tool 1.0 2", info.DisplayName);
			Assert.Throws<System.ArgumentException>(() => ProductInfo.Parse("Acme_Tool_1.0", '_', System.DateTime.UtcNow));
			// The architecture is read without regard to case (X86 gives x86). The type letter Q
			// is refused, while P and V pass.
			Assert.Equal(Architecture.x86, DeploymentTypeInfo.Parse("Cfg_V_de_X86", '_').Architecture);
			Assert.Throws<System.ArgumentException>(() => DeploymentTypeInfo.Parse("Q_de_x86", '_'));
			// Of the three paths only the last is accepted, and its Key is what lies between the
			// hive and the last segment. HKLM\Software\Value and a hive followed by a single
			// segment are refused.
			Assert.Throws<System.ArgumentException>(() => RegistryEntryValidator.ValidateAndSplit(@"HKLM\Software\Value"));
			Assert.Throws<System.ArgumentException>(() => RegistryEntryValidator.ValidateAndSplit(@"HKEY_LOCAL_MACHINE\Department"));
			Assert.Equal(@"Software\Velvenor", RegistryEntryValidator.ValidateAndSplit(@"HKEY_LOCAL_MACHINE\Software\Velvenor\Value").Key);
		}
	}
}
