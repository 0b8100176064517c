/*
 * Drives the wizard's RegisterLauncher mode from start to end. A setup zip holding an MSI is
 * unpacked into a new application folder, registered on the site and deployed to a collection
 * named from the device-required pattern. The same wizard is then reopened, where it lists the
 * registered version and refuses a second registration. Zip builds the setup archives, Config
 * fills LauncherRegistrationConfiguration with what the wizard reads, and WizardTests.Open gets
 * past the site page. The static ReadProductVersion and InstallCommandLine helpers are also
 * checked on their own.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.RegistrationWizard;
using Velvenor.NetEcm.App.Sccm;
using Xunit;

namespace NetEcm.Tests
{
	public class LauncherTests
	{
		/// <summary>
		/// Packs Launcher.msi and readme.txt into folder\name. Each call fills its own
		/// content-&lt;name&gt; folder, so two zips in one folder don't share content. Only the
		/// zip's file name carries a version, which is why the name is chosen per test.
		/// </summary>
		private static string Zip(string folder, string name)
		{
			string content = Path.Combine(folder, "content-" + name);
			Directory.CreateDirectory(content);
			File.WriteAllText(Path.Combine(content, "Launcher.msi"), "msi");
			File.WriteAllText(Path.Combine(content, "readme.txt"), "readme");
			string zip = Path.Combine(folder, name);
			ZipFile.CreateFromDirectory(content, zip);
			return zip;
		}

		private static ConfigManager Config(string root, SccmSiteInfo site, string zip)
		{
			var config = TestSupport.Config(site);
			var launcher = config.LauncherRegistrationConfiguration;
			launcher.LauncherManufacturer = "Velvenor";
			launcher.LauncherProductName = "Launcher";
			// The download path is the local zip given as a file URI; the wizard reads the target
			// version from its name, here 2.1.0.
			launcher.ProductVersionDownloadPath = new Uri(zip);
			launcher.WorkDirectory = Path.Combine(root, "work");
			launcher.LicenseKey = "ABC-123";
			launcher.LogDirectory = @"C:\Logs";
			launcher.CustomParams = new[] { "REBOOT=ReallySuppress" };
			launcher.PathRegistry = @"SOFTWARE\Velvenor\Launcher";
			// The deployment asserted below lands on the name built from the device-required
			// pattern "DSR %MANUFACTURER% %PRODUCTNAME% %VERSION%" in TestSupport.Config.
			launcher.CollectionCode = "DSWR";
			return config;
		}

		[Fact]
		public void RegistersTheLauncherFromItsSetupZip()
		{
			string root = TestSupport.NewFolder("launcher");
			var site = TestSupport.Site(root, TestSupport.NewHost());
			var config = Config(root, site, Zip(root, "Launcher_2.1.0.zip"));

			using (var wizard = WizardTests.Open(Wizard.Mode.RegisterLauncher, config))
			{
				var page = (LauncherVersionPage)wizard.CurrentPage;
				// With nothing registered yet, the page shows labelNoLauncher and takes the target
				// version and the custom parameters from the configuration.
				Assert.True(page.labelNoLauncher.Visible);
				Assert.Equal("2.1.0", page.labelTargetVersion.Text);
				Assert.Equal("REBOOT=ReallySuppress", page.textBoxCustomParams.Text);
				wizard.buttonNext.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.RegisterComplete), ((RunPage)wizard.CurrentPage).labelResult.Text);
			}

			// The zip's contents are expected in a P_ML_x99 deployment-type folder of a new
			// application folder with package version 1.
			string deploymentType = Path.Combine(site.DevelopmentDirectory, "Velvenor", "Velvenor_Launcher_2.1.0_1", "Deploy", "P_ML_x99");
			Assert.True(File.Exists(Path.Combine(deploymentType, "Launcher.msi")));
			Assert.True(File.Exists(Path.Combine(deploymentType, "readme.txt")));
			// The work directory must be left empty after registration, so nothing unpacked from
			// the zip remains there.
			Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(root, "work")));
			var application = TestSupport.SiteObjects(site.HostName, "SMS_Application").Single();
			Assert.Equal("Velvenor Launcher 2.1.0 1", TestSupport.Property(application, "LocalizedDisplayName"));
			var installer = XElement.Parse(TestSupport.Property(application, "SDMPackageXML")).Descendants("Installer").Single();
			// The MSI name is quoted and followed by /qn, then LICENSEKEY and LOGDIRECTORY as
			// quoted values from the configuration, then the custom parameters unquoted.
			Assert.Equal("msiexec /i \"Launcher.msi\" /qn LICENSEKEY=\"ABC-123\" LOGDIRECTORY=\"C:\\Logs\" REBOOT=ReallySuppress", (string)installer.Element("InstallCommandLine"));
			Assert.Equal(@"SOFTWARE\Velvenor\Launcher", (string)installer.Descendants("RegistrySetting").Single().Attribute("Key"));
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				Assert.True(proxy.IsDeploymentExisting("Velvenor Launcher 2.1.0 1", "DSR Velvenor Launcher 2.1.0"));
			}

			using (var wizard = WizardTests.Open(Wizard.Mode.RegisterLauncher, config))
			{
				var page = (LauncherVersionPage)wizard.CurrentPage;
				// After reopening, the registered application is listed and labelNoLauncher is
				// hidden.
				Assert.Equal(new object[] { "Velvenor Launcher 2.1.0 1" }, page.listBoxRegistered.Items.Cast<object>());
				Assert.False(page.labelNoLauncher.Visible);

				// With the file-system source, each bad input keeps the wizard on this page. An
				// empty path gives NoLauncherProductVersionAvailable, a zip name without a version
				// gives UnableToReadProductVersion, and a new zip carrying the version already
				// registered gives ApplicationAlreadyExists.
				page.radioButtonFileSystem.Checked = true;
				wizard.buttonNext.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.NoLauncherProductVersionAvailable), wizard.labelMessage.Text);
				page.textBoxFile.Text = Zip(root, "Launcher.zip");
				wizard.buttonNext.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.UnableToReadProductVersion), wizard.labelMessage.Text);
				page.textBoxFile.Text = Zip(TestSupport.NewFolder("rebuilt"), "Launcher_2.1.0.zip");
				wizard.buttonNext.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.ApplicationAlreadyExists), wizard.labelMessage.Text);
				Assert.Same(page, wizard.CurrentPage);
			}
		}

		[Fact]
		public void ReadsTheVersionOfAZipAndBuildsTheMsiCommandLine()
		{
			// A version after the underscore in the file name is read. A non-numeric word in that
			// place, or a name that is only a version, gives null.
			Assert.Equal("2.1.0", LauncherRegistration.ReadProductVersion(@"C:\setup\Velvenor_Launcher_2.1.0.zip"));
			Assert.Null(LauncherRegistration.ReadProductVersion("Launcher_latest.zip"));
			Assert.Null(LauncherRegistration.ReadProductVersion("2.1.0.zip"));
			// An empty key and a null log folder leave out LICENSEKEY and LOGDIRECTORY, and the
			// empty custom parameter adds nothing, so only A=1 follows /qn.
			Assert.Equal("msiexec /i \"Launcher.msi\" /qn A=1", LauncherRegistration.InstallCommandLine("Launcher.msi", string.Empty, null, new[] { "A=1", string.Empty }));
		}
	}
}
