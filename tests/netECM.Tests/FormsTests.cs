/*
 * Exercises the WinForms dialogs directly: the about box built from a LicenseInfo, the start
 * form's embedded resources, the folder-creation form and the wizard's first page. Private
 * controls are read by reflection through Field, while controls the tests can reach are set as
 * fields. Buttons are pressed with PerformClick, so each handler runs on the test thread before
 * the next assertion. Expected messages come from LanguageManager with the same MLExpression keys
 * the forms use, so the assertions follow the active language. Sites and configurations come from
 * TestSupport, each with its own temporary folder and random host name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvenor.NetEcm.App;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.CreateFolder;
using Velvenor.NetEcm.App.RegistrationWizard;
using Velvenor.NetEcm.App.Properties;
using Xunit;

namespace NetEcm.Tests
{
	/// <summary>The forms behind the licence check, shown on the test's display.</summary>
	public class FormsTests
	{
		/// <summary>
		/// Reads a private instance field by name. GetField returns null for an unknown name, so a
		/// renamed control shows up as a NullReferenceException from GetValue, and a field of
		/// another type makes the cast to T throw InvalidCastException.
		/// </summary>
		private static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		[Fact]
		public void AboutFormShowsTheLicenceFiguresAndTheEula()
		{
			// A site count of int.MaxValue is the value the form must render as unlimited, while
			// an ordinary count such as 25 is shown as the number itself.
			var licenseInfo = new LicenseInfo { LicensedTo = "Contoso", IntValueNumSites = int.MaxValue, IntValueNumApps = 25, LicenseEnd = new DateTime(2027, 3, 31) };

			using (var form = new AboutForm(licenseInfo))
			{
				Assert.Equal("Lizenziert für: Contoso", Field<Label>(form, "labelLicensedTo").Text);
				Assert.Equal("SCCM-Sites: Nicht limitiert", Field<Label>(form, "labelSites").Text);
				Assert.Equal("Applikationen: 25", Field<Label>(form, "labelApps").Text);
				Assert.Equal("Produkt: netECM:App", Field<Label>(form, "labelProductName").Text);
				// Looking for marker text from the RTF resource proves the EULA was loaded into
				// the box, not just that the box exists.
				Assert.Contains("20201129-3.50-Message Index 197 modified", Field<RichTextBox>(form, "richTextBoxEula").Text);
			}
		}

		[Fact]
		public void StartFormResourcesAreThere()
		{
			Assert.NotNull(Resources.CreateFolder);
			Assert.NotNull(Resources.RegisterApplication);
			Assert.NotNull(Resources.NetEcmLogo);
			Assert.StartsWith(@"{\rtf1", Resources.EULA);
			// ComponentResourceManager reads the form's resources, and "$this.Icon" is the key the
			// WinForms designer uses for the form's own icon.
			Assert.IsType<System.Drawing.Icon>(new ComponentResourceManager(typeof(StartForm)).GetObject("$this.Icon"));
		}

		[Fact]
		public void CreateFoldersCreatesAnApplicationFromTheTemplatesAndRunsTheFolderCommand()
		{
			string root = TestSupport.NewFolder("create");
			var site = TestSupport.Site(root, TestSupport.NewHost());
			// The command runs through /bin/sh and writes the MANUFACTURER and PRODUCTNAME
			// environment variables into created.txt in its working directory. The last assertion
			// reads that file to show the command ran in the new application folder with both
			// variables set.
			site.CommandAfterFolderCreated = new Command("folder", "/bin/sh", "-c \"echo $MANUFACTURER $PRODUCTNAME > created.txt\"", 10, new[] { 0 });
			// Templates is expected under the test output folder, and its three subfolders supply
			// the documentation template and the physical and virtual deploy templates.
			var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");
			var config = TestSupport.Config(site, Path.Combine(template, "Documentation"), Path.Combine(template, "DeployPhysical"), Path.Combine(template, "DeployVirtual"));

			using (var form = new CreateFolderForm(config))
			{
				form.Show();
				form.comboBoxManufacturer.Text = "Acme";
				form.textBoxProductName.Text = "Tool";
				form.textBoxProductVersion.Text = "1.0";
				form.textBoxPackageVersion.Text = "1";
				form.comboBoxLanguage.SelectedItem = "de";
				form.comboBoxArchitecture.SelectedItem = Architecture.x64;
				form.buttonAdd.PerformClick();
				// The second click adds the same deployment entry again, and the form must refuse
				// the duplicate with DeploymentDataAlreadyExists instead of listing it twice.
				form.buttonAdd.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.DeploymentDataAlreadyExists), form.labelMessage.Text);
				// Switching to a virtual installation in language ML makes the third Add a
				// distinct entry, which becomes the V_ML_x64 folder checked below.
				form.comboBoxInstallationType.SelectedItem = InstallationType.Virtual;
				form.comboBoxLanguage.SelectedItem = "ML";
				form.buttonAdd.PerformClick();
				form.buttonCreate.PerformClick();

				Assert.Equal(LanguageManager.GetString(MLExpression.FoldersSuccessfullyCreated), form.labelMessage.Text);
				Assert.Contains("Acme", form.comboBoxManufacturer.Items.Cast<string>());
			}

			// The folder name joins manufacturer, product, product version and package version
			// with underscores, so Tool, 1.0 and 1 end in _Tool_1.0_1. Each deployment-type folder
			// joins installation-type letter, language and architecture, as in P_de_x64.
			string app = Path.Combine(site.DevelopmentDirectory, "Acme", "Acme_Tool_1.0_1");
			// The launcherConfig.xml written into the physical folder carries metadata whose
			// string form is the application folder name followed by the deployment-type suffix.
			Assert.Equal("Acme_Tool_1.0_1_P_de_x64", LauncherConfigManager.ReadLauncherConfig(Path.Combine(app, "Deploy", "P_de_x64", "launcherConfig.xml")).Metadata.ToString());
			Assert.True(File.Exists(Path.Combine(app, "Deploy", "V_ML_x64", "readme.txt")));
			Assert.True(File.Exists(Path.Combine(app, "Documentation", "Documentation.txt")));
			Assert.True(Directory.Exists(Path.Combine(app, "Source")));
			Assert.Equal("Acme Tool", File.ReadAllText(Path.Combine(app, "created.txt")).Trim());
		}

		[Fact]
		public void CreateFoldersReportsMissingValuesAndExistingFolders()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("create"), TestSupport.NewHost());
			using (var form = new CreateFolderForm(TestSupport.Config(site)))
			{
				form.Show();
				form.buttonAdd.PerformClick();
				form.buttonCreate.PerformClick();
				// Pressing Add and Create with every field empty must fail. StartsWith leaves room
				// for further text after the CreateStructureFailed message.
				Assert.StartsWith(LanguageManager.GetString(MLExpression.CreateStructureFailed), form.labelMessage.Text);

				form.comboBoxManufacturer.Text = "Acme";
				form.textBoxProductName.Text = "Tool";
				form.textBoxProductVersion.Text = "1.0";
				form.textBoxPackageVersion.Text = "1";
				form.buttonCreate.PerformClick();
				// The second Create uses the same values, so the folder made by the first one
				// already exists and the form must report NoFolderCreated.
				form.buttonCreate.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.NoFolderCreated), form.labelMessage.Text);
			}
		}

		[Fact]
		public void SitePageConnectsToTheStandInSiteInEveryMode()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("wizard"), TestSupport.NewHost());
			var config = TestSupport.Config(site);

			// Every Wizard.Mode opens on the SitePage, so one loop checks that page's behaviour
			// for each mode.
			foreach (Wizard.Mode mode in Enum.GetValues(typeof(Wizard.Mode)))
			{
				using (var wizard = new Wizard(mode, config, new ProductVariableResolver(config)))
				{
					wizard.Show();
					var page = (SitePage)wizard.CurrentPage;
					wizard.buttonNext.PerformClick();
					// Next with no site chosen keeps the wizard on this page and shows
					// NoSccmSiteSelected.
					Assert.Equal(LanguageManager.GetString(MLExpression.NoSccmSiteSelected), wizard.labelMessage.Text);

					// Selecting the only configured site connects at once, without Next: the site
					// data box shows the site code and the wizard's Proxy reports a connection.
					page.comboBoxSite.SelectedIndex = 0;
					Assert.Contains("PS1", page.textBoxSiteData.Text);
					Assert.True(wizard.Proxy.Connected);
				}
			}
		}

		[Fact]
		public void SitePageReportsASiteItCantConnectTo()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("wizard"), TestSupport.NewHost());
			// Overwriting the host's site file under StandInDir with text that is not XML is
			// expected to make the connection fail, so Next shows NoSccmConnection.
			File.WriteAllText(Path.Combine(TestSupport.StandInDir, site.HostName + ".xml"), "not a site");
			var config = TestSupport.Config(site);

			using (var wizard = new Wizard(Wizard.Mode.RegisterApplication, config, new ProductVariableResolver(config)))
			{
				wizard.Show();
				((SitePage)wizard.CurrentPage).comboBoxSite.SelectedIndex = 0;
				wizard.buttonNext.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.NoSccmConnection), wizard.labelMessage.Text);
			}
		}
	}
}
